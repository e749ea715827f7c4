/*
 * Repository for AvaliacaoStatus that declares no members of its own.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;


namespace BelreVik.Avaliacoes
{
    public class AvaliacaoStatusRepositorio : BaseRepositorio<AvaliacaoStatus>
    {

    }
}
