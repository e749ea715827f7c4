/*
 * Manages the weekday rows linked to an automatic e-mail report. The toggle and deactivate-all
 * methods save on the Context the caller passes, so they join the caller's unit of work. The read
 * opens its own Context and returns the Valor rows whose Id matches the weekday id of an active
 * link.
 */
using SydeRo;
using WellaNix.Global;
using WellaNix.Relatorios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace BelreVik.Relatorios
{
    public class RelatoriosAutomaticosEmailDiaSemanaRepositorio : BaseRepositorio<RelatoriosAutomaticosEmailDiaSemana>
    {
        public void AtivarDesativarRelatoriosAutomaticosEmailDiaSemana(Context contexto, int IdRelatoriosAutomaticosEmail, int IdTipoDiaSemana)
        {
            var obj = contexto.RelatoriosAutomaticosEmailDiaSemanas.FirstOrDefault(f => f.IdRelatoriosAutomaticosEmail == IdRelatoriosAutomaticosEmail && f.IdTipoDiaSemana == IdTipoDiaSemana);

            // The row is found by the report id and weekday id pair; flipping Ativo means two
            // calls return it to its first state.
            obj.Ativo = !obj.Ativo;
            obj.DataAtualizacao = DateTime.Now;

            contexto.SaveChanges();
        }
        public void DesativarTodosRelatoriosAutomaticosEmailDiaSemana(Context contexto, int IdRelatoriosAutomaticosEmail)
        {
            // Every weekday row of the report is set inactive whatever its current state; with no
            // rows, nothing is saved.
            var lista = contexto.RelatoriosAutomaticosEmailDiaSemanas.Where(w => w.IdRelatoriosAutomaticosEmail == IdRelatoriosAutomaticosEmail).ToList();

            foreach (var item in lista)
            {
                item.Ativo = false;
                item.DataAtualizacao = DateTime.Now;

                // Sits inside the loop, so each row is saved as soon as it is changed, within the
                // caller's transaction.
                contexto.SaveChanges();
            }
        }
        public List<Valor> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(int IdRelatoriosAutomaticosEmail)
        {
            using (var contexto = new Context())
            {
                // The weekday ids stay a deferred query that feeds the Contains filter below, so
                // only Valor rows whose Id equals an active weekday id come back.
                var obj = contexto.RelatoriosAutomaticosEmailDiaSemanas.Where(f => f.IdRelatoriosAutomaticosEmail == IdRelatoriosAutomaticosEmail && f.Ativo == true).Select(s => s.IdTipoDiaSemana);
                return contexto.Valores.Where(f => obj.Contains(f.Id)).ToList();
            }
        }
    }
}
