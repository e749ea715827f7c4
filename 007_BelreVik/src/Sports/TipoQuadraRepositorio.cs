/*
 * Manages TipoQuadra rows per company, with each method opening its own context. It offers a name
 * search that keeps inactive rows, an active-only list, a lookup by Id and a toggle of the active
 * flag.
 */
using WellaNix.Sports;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using static ZenraVel.Funcoes.Geral;
namespace BelreVik.Sports
{
    public class TipoQuadraRepositorio : BaseRepositorio<TipoQuadra>
    {
        public List<TipoQuadra> SelectTipoQuadra(int IdEmpresa, string CampoBusca)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Rows are loaded for the company, active first and then by name, before
                // RemoveAcento filters the names in memory.
                var lista = ctx.TipoQuadras
                    .Where(w => w.IdEmpresa == IdEmpresa)
                    .OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable()
                        .Where(b => RemoveAcento(b.Nome)
                        .Contains(RemoveAcento(CampoBusca))).ToList();
                return lista;
            }
        }

        public TipoQuadra SelectTipoQuadraPorId(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var result = ctx.TipoQuadras.Where(w => w.Id == Id).FirstOrDefault();
                return result;
            }
        }

        public List<TipoQuadra> SelectTipoQuadraPorEmpresa(int IdEmpresa)
        {
            using (var ctx = new SydeRo.Context())
            {
                // No OrderBy is applied here, so the active rows come back in whatever order the
                // database returns.
                var result = ctx.TipoQuadras.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo).ToList();
                return result;
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Flips Ativo and updates DataAtualizacao before the single save.
                var entidade = ctx.TipoQuadras.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
