using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaCondicaoPagtoParcelasBrasabexSapiens records through the generic base repository
    /// alone.
    /// </summary>
    public class CondicaoPagtoParcelasBrasabexSapiensRepositorio : BaseRepositorio<CargaCondicaoPagtoParcelasBrasabexSapiens>
    {

    }
}
