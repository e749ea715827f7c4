using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    /// <summary>
    /// Adds nothing to the base repository; ReferenciaComercial uses only the inherited operations.
    /// </summary>
    public class ReferenciaComercialRepositorio : BaseRepositorio<ReferenciaComercial>
    {
    }
}
