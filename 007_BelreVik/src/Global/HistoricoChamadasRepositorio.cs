/*
 * Gives HistoricoChamadas the inherited generic repository operations and adds nothing of its own.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class HistoricoChamadasRepositorio : BaseRepositorio<HistoricoChamadas>
    {
    }
}
