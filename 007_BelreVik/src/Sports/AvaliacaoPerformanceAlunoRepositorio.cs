/*
 * Declares a repository for AvaliacaoPerformanceAluno that adds nothing to what BaseRepositorio
 * provides.
 */
using WellaNix.Sports;
using BelreVik.Base;

namespace BelreVik.Sports
{
    public class AvaliacaoPerformanceAlunoRepositorio : BaseRepositorio<AvaliacaoPerformanceAluno>
    {
    }
}
