/*
 * Repository typed on the base class WellaNix.Base.BaseEntidade, declaring no members.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoQuestionarioItemRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {

    }
}
