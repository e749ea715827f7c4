/*
 * Repository for CargaUsuarioSuperiorBrasabexSapiens records, adding nothing beyond what
 * BaseRepositorio provides for that entity type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class UsuarioSuperiorBrasabexSapiensRepositorio : BaseRepositorio<CargaUsuarioSuperiorBrasabexSapiens>
    {
        public UsuarioSuperiorBrasabexSapiensRepositorio()
        {
        }
    }
}
