/*
 * Typed repository for FuncionalidadeCargo that adds no members to BaseRepositorio.
 */
using SydeRo;
using WellaNix.Areas;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class FuncionalidadeCargoRepositorio : BaseRepositorio<FuncionalidadeCargo>
    {

    }
}
