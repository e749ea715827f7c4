/*
 * Covers alert-to-Regional links. A single link can be toggled, or every link for an alert can be
 * switched off, through a context owned by the caller. The active links can also be resolved to
 * Regional entities using a short-lived context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaNix.Alertas;
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Alertas
{
    public class AlertaRegionalRepositorio : BaseRepositorio<AlertaRegional>
    {
        /// <summary>
        /// Looks up the row by both keys. If no row matches, the property access throws before
        /// anything is saved.
        /// </summary>
        public void AtivarDesativarAlertaRegional(SydeRo.Context contexto, int IdAlerta, int IdRegional)
        {
            var AlertaRegional = contexto.AlertaRegionals.FirstOrDefault(f => f.IdAlerta == IdAlerta && f.IdRegional == IdRegional);
            AlertaRegional.Ativo = !AlertaRegional.Ativo;
            AlertaRegional.DataAtualizacao = System.DateTime.Now;

            contexto.SaveChanges();
        }

        public void DesativarTodosAlertaRegional(SydeRo.Context contexto, int IdAlerta)
        {
            // All of the alert's rows are loaded before any change, so later saves in the loop do
            // not alter the set being walked.
            List<AlertaRegional> si = contexto.AlertaRegionals.Where(w => w.IdAlerta == IdAlerta).ToList();

            foreach (var atualiza in si)
            {
                atualiza.Ativo = false;
                atualiza.DataAtualizacao = System.DateTime.Now;

                // Saving inside the loop writes one row at a time, within the caller's
                // transaction, so a rollback there turns the earlier rows back on.
                contexto.SaveChanges();
            }
        }
        public List<Regional> SelectAlertaRegionalUpdate(int IdAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                // This query feeds the Regionals filter as a subquery and runs only when ToList
                // executes inside the using block.
                var listAlertaRegional = contexto.AlertaRegionals.Where(f => f.IdAlerta == IdAlerta && f.Ativo == true).Select(s => s.IdRegional);

                return contexto.Regionals.Where(f => listAlertaRegional.Contains(f.Id)).ToList();
            }
        }
    }
}
