using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaClienteBrasabexSapiens records using only the generic base repository operations.
    /// </summary>
    public class ClienteBrasabexSapiensRepositorio : BaseRepositorio<CargaClienteBrasabexSapiens>
    {

    }
}
