using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaClienteBrasabex records using only the generic base repository operations.
    /// </summary>
    public class ClienteBrasabexRepositorio : BaseRepositorio<CargaClienteBrasabex>
    {

    }
}
