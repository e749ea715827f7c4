using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaOrigemProdutoBrasabexSapiens records using only the generic base repository
    /// operations.
    /// </summary>
    public class OrigemProdutoBrasabexSapiensRepositorio : BaseRepositorio<CargaOrigemProdutoBrasabexSapiens>
    {

    }
}
