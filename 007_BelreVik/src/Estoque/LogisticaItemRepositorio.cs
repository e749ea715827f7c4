/*
 * Repository for LogisticaItem that adds nothing to the inherited BaseRepositorio members.
 */
using WellaNix.Estoques;
using BelreVik.Base;

namespace BelreVik.Estoque
{
    public class LogisticaItemRepositorio : BaseRepositorio<LogisticaItem>
    {
    }
}
