/*
 * Lists a company's active exercise types sorted by Nome. ToList runs inside the using block, so
 * the rows are loaded before the context is disposed.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;

namespace BelreVik.Sports
{
    public class TipoExercicioRepositorio : BaseRepositorio<TipoExercicio>
    {
        public List<TipoExercicio> SelectTipoExercicioPorEmpresa(int IdEmpresa)
        {
            using (Context ctx = new Context())
            {
                return ctx.TipoExercicio.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList<TipoExercicio>();
            }
        }
    }
}
