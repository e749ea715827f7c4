/*
 * Queries uniform sizes (TamanhoUniforme) by company and toggles their active flag. Each method
 * opens its own Context. The text search filters by company in the database, then matches the
 * search text in memory.
 */
using WellaNix.Sports;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Linq;
using BelreVik.Base;
using System;
using System.Data.SqlClient;
using System.Data;

namespace BelreVik.Sports
{
    public class TamanhoUniformeRepositorio : BaseRepositorio<TamanhoUniforme>
    {
        public List<TamanhoUniforme> SelectTamanhoUniforme(int IdEmpresa, string CampoBusca)
        {
            using (var context = new Context())
            {
                // Only the IdEmpresa filter runs in the database. The earlier ToList loads those
                // rows, so Geral.RemoveAcento can be applied to the name and to CampoBusca before
                // Contains compares them.
                return context.TamanhoUniformes
                   .Where(w => w.IdEmpresa == IdEmpresa)
                   .OrderBy(o => o.Nome)
                   .OrderByDescending(o => o.Ativo)
                   .ToList()
                   .AsEnumerable()
                   .Where(b => Geral.RemoveAcento(b.Nome).Contains(Geral.RemoveAcento(CampoBusca))).ToList();
            }
        }

        public List<TamanhoUniforme> SelectTamanhoUniformePorEmpresa(int IdEmpresa)
        {
            using (var context = new Context())
            {
                return context.TamanhoUniformes.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo == true).OrderBy(o => o.Nome).ToList();
            }
        }

        public TamanhoUniforme SelectTamanhoUniformePorId(int Id)
        {
            using (var context = new Context())
            {
                // Returns null when no row has this Id.
                return context.TamanhoUniformes.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (var context = new Context())
            {
                // An Id with no row leaves this null and the next line throws. Otherwise Ativo
                // flips and DataAtualizacao takes local time.
                var empresa = context.TamanhoUniformes.FirstOrDefault(f => f.Id == Id);
                empresa.Ativo = !empresa.Ativo;
                empresa.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }
    }    
}
