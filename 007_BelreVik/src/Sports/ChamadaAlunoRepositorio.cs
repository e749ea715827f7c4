/*
 * Exposes the inherited BaseRepositorio operations for ChamadaAluno and adds nothing.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;

namespace BelreVik.Sports
{
    public class ChamadaAlunoRepositorio : BaseRepositorio<ChamadaAluno>
    {
    }
}
