/*
 * Reads student categories through the entity context, and each call opens and disposes its own
 * Context.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using System.Data.Entity;
using QualeMex.Sports;

namespace BelreVik.Sports
{
    public class CategoriaAlunoRepositorio : BaseRepositorio<CategoriaAluno>
    {
        public List<CategoriaAluno> SelectCategoriaAlunoPorIdEmpresa(int IdEmpresa)
        {
            using (var data = new Context())
            {
                // Keeps only the company's active categories, sorted by Nome; ToList runs the
                // query before the context is disposed.
                return data.CategoriaAlunos.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo).OrderBy(o => o.Nome).ToList();
            }
        }

        public CategoriaAluno SelectCategoriaAlunoPorId(int Id)
        {
            using (var data = new Context())
            {
                // Null when no category has this Id; inactive categories are still returned.
                return data.CategoriaAlunos.Where(w => w.Id == Id).FirstOrDefault();
            }
        }
    }
}
