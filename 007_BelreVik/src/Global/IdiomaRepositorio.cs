/*
 * Typed repository for Idioma that adds no members to BaseRepositorio.
 */
using SydeRo;
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class IdiomaRepositorio : BaseRepositorio<Idioma>
    {

    }
}
