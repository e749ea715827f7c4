/*
 * Repository for AvaliacaoClienteQuestionario that declares no members of its own.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoClienteQuestionarioRepositorio : BaseRepositorio<AvaliacaoClienteQuestionario>
    {

    }
}
