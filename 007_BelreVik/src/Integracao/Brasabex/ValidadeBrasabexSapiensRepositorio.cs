/*
 * Repository for CargaValidadeBrasabexSapiens records, adding nothing beyond what BaseRepositorio
 * provides for that type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class ValidadeBrasabexSapiensRepositorio : BaseRepositorio<CargaValidadeBrasabexSapiens>
    {
        public ValidadeBrasabexSapiensRepositorio()
        {
        }
    }
}
