using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaCondicaoPagtoBrasabexSapiens records using only the generic base repository
    /// operations.
    /// </summary>
    public class CondicaoPagtoBrasabexSapiensRepositorio : BaseRepositorio<CargaCondicaoPagtoBrasabexSapiens>
    {

    }
}
