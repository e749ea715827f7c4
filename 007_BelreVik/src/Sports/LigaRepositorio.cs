/*
 * Searches, reads and toggles leagues, each method opening and disposing its own Context.
 */
using SydeRo;
using WellaNix.Sports;
using System;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.Sports
{
    public class LigaRepositorio : BaseRepositorio<Liga>
    {
        /// <summary>
        /// Leagues are not scoped by company, so every league in the table is a candidate for the
        /// search.
        /// </summary>
        public List<Liga> SelectLiga(string CampoBusca)
        {
            using (Context ctx = new Context())
            {
                // Every league is loaded and then filtered in memory with accents removed; active
                // leagues come first, each group ordered by name.
                return ctx.Ligas.OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable().Where(b => Geral.RemoveAcento(b.Nome).Contains(Geral.RemoveAcento(CampoBusca))).ToList();
            }
        }

        /// <summary>
        /// Returns null when no league has this Id.
        /// </summary>
        public Liga SelectLigaPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                return ctx.Ligas.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Toggles Ativo with a local-time DataAtualizacao; an Id with no row leads to a null
        /// dereference on the next line.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                Liga Liga = ctx.Ligas.FirstOrDefault(f => f.Id == Id);
                Liga.Ativo = !Liga.Ativo;
                Liga.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
