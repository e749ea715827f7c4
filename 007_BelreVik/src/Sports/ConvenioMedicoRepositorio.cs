/*
 * Reads and toggles health plans for a company through a Context that each method opens and
 * disposes itself, so the entities it returns are detached. The search list shows active and
 * inactive plans, while the per-company list keeps only active ones.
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
    public class ConvenioMedicoRepositorio : BaseRepositorio<ConvenioMedico>
    {
        public List<ConvenioMedico> SelectConvenioMedico(int IdEmpresa, string CampoBusca)
        {
            using (Context ctx = new Context())
            {
                // The database sorts active plans first, then by name.
                // Accent-free matching runs in memory after every
                // company row is loaded, and a null CampoBusca is passed to RemoveAcento as is.
                return ctx.ConvenioMedicos.Where(w => w.IdEmpresa == IdEmpresa).OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList().AsEnumerable().Where(b => Geral.RemoveAcento(b.Nome).Contains(Geral.RemoveAcento(CampoBusca))).ToList();
            }
        }

        /// <summary>
        /// Unlike the search, filtering and sorting all run in the database, inactive plans are
        /// left out and no text filter applies.
        /// </summary>
        public List<ConvenioMedico> SelectConvenioMedicoPorEmpresa(int IdEmpresa)
        {
            using (Context ctx = new Context())
            {
                return ctx.ConvenioMedicos.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList();
            }
        }

        public ConvenioMedico SelectConvenioMedicoPorId(int Id)
        {
            using (Context ctx = new Context())
            {
                return ctx.ConvenioMedicos.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao with local time in one SaveChanges; an unknown Id
        /// makes FirstOrDefault return null and the next line throw.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                ConvenioMedico ConvenioMedico = ctx.ConvenioMedicos.FirstOrDefault(f => f.Id == Id);
                ConvenioMedico.Ativo = !ConvenioMedico.Ativo;
                ConvenioMedico.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
