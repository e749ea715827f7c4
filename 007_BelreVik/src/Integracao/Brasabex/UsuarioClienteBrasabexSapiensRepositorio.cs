/*
 * Repository for CargaUsuarioClienteBrasabexSapiens records, adding nothing beyond what
 * BaseRepositorio provides for that entity type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class UsuarioClienteBrasabexSapiensRepositorio : BaseRepositorio<CargaUsuarioClienteBrasabexSapiens>
    {
        public UsuarioClienteBrasabexSapiensRepositorio()
        {
        }
    }
}
