/*
 * Data access for MetaMatinalUsuario entities, relying entirely on BaseRepositorio.
 */
using WellaNix.Metas;
using BelreVik.Base;

namespace BelreVik.Metas
{
    public class MetaMatinalUsuarioRepositorio : BaseRepositorio<MetaMatinalUsuario>
    {
    }
}
