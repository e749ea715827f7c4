/*
 * Repository for CargaUsuarioBrasabexSapiens records, adding nothing beyond what BaseRepositorio
 * provides for that type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class UsuarioBrasabexSapiensRepositorio : BaseRepositorio<CargaUsuarioBrasabexSapiens>
    {
        public UsuarioBrasabexSapiensRepositorio()
        {
        }
    }
}
