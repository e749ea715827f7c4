/*
 * Handles alert-to-Filial link rows in the same pattern as the other alert link repositories. The
 * two write methods use the caller's context, so their changes follow its transaction. The read
 * method creates and disposes its own context, returning the branches whose link is currently
 * active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaNix.Alertas;
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Alertas
{
    public class AlertaFilialRepositorio : BaseRepositorio<AlertaFilial>
    {
        /// <summary>
        /// The pair must already have a link row. Ativo toggles, for example from true to false,
        /// and the timestamp takes the local clock.
        /// </summary>
        public void AtivarDesativarAlertaFilial(SydeRo.Context contexto, int IdAlerta, int IdFilial)
        {
            var AlertaFilial = contexto.AlertaFilials.FirstOrDefault(f => f.IdAlerta == IdAlerta && f.IdFilial == IdFilial);
            AlertaFilial.Ativo = !AlertaFilial.Ativo;
            AlertaFilial.DataAtualizacao = System.DateTime.Now;

            contexto.SaveChanges();
        }

        public void DesativarTodosAlertaFilial(SydeRo.Context contexto, int IdAlerta)
        {
            List<AlertaFilial> si = contexto.AlertaFilials.Where(w => w.IdAlerta == IdAlerta).ToList();

            foreach (var atualiza in si)
            {
                atualiza.Ativo = false;
                atualiza.DataAtualizacao = System.DateTime.Now;

                // Saving inside the loop writes one row at a time, within the caller's
                // transaction, so a rollback there turns the earlier rows back on.
                contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Only links with Ativo true count. An alert with no active links yields an empty list,
        /// not null.
        /// </summary>
        public List<Filial> SelectAlertaFilialUpdate(int IdAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                var listAlertaRegional = contexto.AlertaFilials.Where(f => f.IdAlerta == IdAlerta && f.Ativo == true).Select(s => s.IdFilial);

                return contexto.Filials.Where(f => listAlertaRegional.Contains(f.Id)).ToList();
            }


        }
    }
}
