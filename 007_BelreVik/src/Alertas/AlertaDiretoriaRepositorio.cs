/*
 * Keeps alert-to-Diretoria link rows in step with what the caller selects. Links are toggled or
 * all deactivated through the caller's context, so the caller decides when the work commits. Reads
 * open a private context and turn active links into Diretoria entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaNix.Alertas;
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Alertas
{
    public class AlertaDiretoriaRepositorio : BaseRepositorio<AlertaDiretoria>
    {
        /// <summary>
        /// Expects exactly the pair given to have a row. Ativo is flipped rather than set, so the
        /// caller must know the current state to reach a target value.
        /// </summary>
        public void AtivarDesativarAlertaDiretoria(SydeRo.Context contexto, int IdAlerta, int IdDiretoria)
        {
            var AlertaDiretoria = contexto.AlertaDiretorias.FirstOrDefault(f => f.IdAlerta == IdAlerta && f.IdDiretoria == IdDiretoria);
            AlertaDiretoria.Ativo = !AlertaDiretoria.Ativo;
            AlertaDiretoria.DataAtualizacao = System.DateTime.Now;

            contexto.SaveChanges();
        }

        public void DesativarTodosAlertaDiretoria(SydeRo.Context contexto, int IdAlerta)
        {
            // Rows that are already inactive are included and still get a new DataAtualizacao.
            // With no rows for the alert, the loop does not run and nothing is saved.
            List<AlertaDiretoria> si = contexto.AlertaDiretorias.Where(w => w.IdAlerta == IdAlerta).ToList();

            foreach (var atualiza in si)
            {
                atualiza.Ativo = false;
                atualiza.DataAtualizacao = System.DateTime.Now;

                // Saving inside the loop writes one row at a time, within the caller's
                // transaction, so a rollback there turns the earlier rows back on.
                contexto.SaveChanges();
            }
        }
        public List<Diretoria> SelectAlertaDiretoriaUpdate(int IdAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                // This is a deferred query. It becomes a subquery of the Diretorias filter below,
                // so only one round trip happens at ToList.
                var listAlertaRegional = contexto.AlertaDiretorias.Where(f => f.IdAlerta == IdAlerta && f.Ativo == true).Select(s => s.IdDiretoria);

                return contexto.Diretorias.Where(f => listAlertaRegional.Contains(f.Id)).ToList();
            }
        }
    }
}
