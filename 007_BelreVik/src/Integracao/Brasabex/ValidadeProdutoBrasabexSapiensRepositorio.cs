/*
 * Repository for CargaValidadeProdutoBrasabexSapiens records, adding nothing beyond what
 * BaseRepositorio provides for that entity type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class ValidadeProdutoBrasabexSapiensRepositorio : BaseRepositorio<CargaValidadeProdutoBrasabexSapiens>
    {
        public ValidadeProdutoBrasabexSapiensRepositorio()
        {
        }
    }
}
