/*
 * Reads one company's active lesson objectives, sorted by name, through a context that lives only
 * for the query.
 */
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;

namespace BelreVik.Sports
{
    public class ObjetivoAulaRepositorio : BaseRepositorio<ObjetivoAula>
    {
        public List<ObjetivoAula> SelectObjetivoAulaPorEmpresa(int IdEmpresa)
        {
            using (var db = new Context())
            {
                // ToList runs the query while the context is still open, before the using block
                // disposes it.
                return db.ObjetivoAula.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList();
            }
        }
    }
}
