/*
 * Repository for CargaUsuarioClienteBrasabex records, adding nothing beyond what BaseRepositorio
 * provides for that entity type.
 */
using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    public class UsuarioClienteBrasabexRepositorio : BaseRepositorio<CargaUsuarioClienteBrasabex>
    {
        public UsuarioClienteBrasabexRepositorio()
        {
        }
    }
}
