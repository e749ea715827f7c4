/*
 * Gives AtendimentoDetalhe entities the inherited BaseRepositorio operations, with nothing added.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class AtendimentoDetalheRepositorio : BaseRepositorio<AtendimentoDetalhe>
    {
    }
}
