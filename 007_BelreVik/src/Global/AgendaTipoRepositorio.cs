/*
 * Exposes AgendaTipo entities only through the members inherited from BaseRepositorio.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class AgendaTipoRepositorio : BaseRepositorio<AgendaTipo>
    {
    }
}
