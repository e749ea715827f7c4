/*
 * Queries Religiao rows and toggles their active flag. Each method uses a short-lived Context of
 * its own. The text search loads rows first and filters them in memory, while the other lookups
 * filter in the database.
 */
using WellaNix.Sports;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data.SqlClient;
using System.Data;
using BelreVik.Base;

namespace BelreVik.Sports
{
    public class ReligiaoRepositorio : BaseRepositorio<Religiao>
    {        
        public List<Religiao> SelectReligiao(string CampoBusca)
        {
            using (var context = new Context())
            {
                // The ToList before the Where runs the query, so Geral.RemoveAcento can be applied
                // to loaded objects. Both the stored name and CampoBusca pass through it before a
                // Contains match. This search has no IdEmpresa filter.
                return context.Religiaos
                    .OrderBy(o => o.Nome)
                    .OrderByDescending(o => o.Ativo)
                    .ToList()
                    .AsEnumerable()
                    .Where(b => Geral.RemoveAcento(b.Nome).Contains(Geral.RemoveAcento(CampoBusca))).ToList();
            }
        }

        public List<Religiao> SelectReligioesAtivas(int idEmpresa)
        {
            using (var context = new Context())
            {
                // Unlike the search above, this is limited to active rows of one company.
                return context.Religiaos
                    .Where(w=>w.Ativo == true && w.IdEmpresa == idEmpresa)
                    .OrderBy(o => o.Nome)
                    .ToList();
            }
        }

        public Religiao SelectReligiaoPorId(int Id)
        {
            using (var context = new Context())
            {
                return context.Religiaos.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var context = new Context())
            {
                // An Id with no row leaves this null and the next line throws. Otherwise Ativo
                // flips and DataAtualizacao takes local time.
                var empresa = context.Religiaos.FirstOrDefault(f => f.Id == Id);
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }
    }       
}
