/*
 * Reads and updates clubs, with each method opening its own context and returning entities loaded
 * before that context is disposed. The search lists active clubs first and then sorts by name, and
 * it loads the related Liga so that Liga is already filled in on the returned clubs.
 */
using WellaNix.Sports;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using static ZenraVel.Funcoes.Geral;
namespace BelreVik.Sports
{
    public class ClubeRepositorio : BaseRepositorio<Clube>
    {
        public List<Clube> SelectClube(string CampoBusca)
        {
            using (var ctx = new SydeRo.Context())
            {
                // ToList loads every club before the RemoveAcento name filter runs in memory.
                // Filtering keeps the sort, so active "Bravo", inactive "Alfa" and active "Carlos"
                // come back as Bravo, Carlos, Alfa.
                var lista = ctx.Clubes.Include("Liga")
                    .OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable()
                        .Where(b => RemoveAcento(b.Nome)
                        .Contains(RemoveAcento(CampoBusca))).ToList();
                return lista;
            }
        }

        public List<Clube> SelectClubePorIdLiga(int IdLiga)
        {
            using (var ctx = new SydeRo.Context())
            {
                // Only active clubs of the league are returned, sorted by name alone.
                var lista = ctx.Clubes.Where(w => w.IdLiga == IdLiga && w.Ativo)
                    .OrderBy(o => o.Nome).ToList();
                return lista;
            }
        }

        public Clube SelectClubePorId(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var result = ctx.Clubes.Where(w => w.Id == Id).FirstOrDefault();
                return result;
            }
        }

        public List<Clube> SelectClubeAtivo()
        {
            using (var ctx = new SydeRo.Context())
            {
                var result = ctx.Clubes.Include("Liga").Where(w => w.Ativo).ToList();
                return result;
            }
        }

        /// <summary>
        /// Flips Ativo on the club with this Id and stamps DataAtualizacao with local time.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var entidade = ctx.Clubes.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
