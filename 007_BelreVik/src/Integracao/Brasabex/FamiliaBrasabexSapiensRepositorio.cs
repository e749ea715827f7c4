/*
 * Repository for CargaFamiliaBrasabexSapiens records, adding nothing beyond what BaseRepositorio
 * provides for that type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class FamiliaBrasabexSapiensRepositorio : BaseRepositorio<CargaFamiliaBrasabexSapiens>
    {
        public FamiliaBrasabexSapiensRepositorio()
        {
        }
    }
}
