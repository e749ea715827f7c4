/*
 * Manages the links between an alert and the Cargo records it targets. One method flips a single
 * link on or off, and another switches off every link for an alert; both write through a context
 * the caller supplies, so they run inside the caller's unit of work. A third method opens its own
 * context and returns the Cargo entities whose link to the alert is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaNix.Alertas;
using WellaNix.Cargos;
using BelreVik.Base;

namespace BelreVik.Alertas
{
    public class AlertaCargoRepositorio : BaseRepositorio<AlertaCargo>
    {
        /// <summary>
        /// A link row for this alert and Cargo pair must exist, since the result is used without a
        /// null check. Each call inverts Ativo, so two calls restore the original state.
        /// </summary>
        public void AtivarDesativarAlertaCargo(SydeRo.Context contexto, int IdAlerta, int IdCargo)
        {
            var AlertaCargo = contexto.AlertaCargos.FirstOrDefault(f => f.IdAlerta == IdAlerta && f.IdCargo == IdCargo);
            AlertaCargo.Ativo = !AlertaCargo.Ativo;
            AlertaCargo.DataAtualizacao = System.DateTime.Now;

            contexto.SaveChanges();
        }

        public void DesativarTodosAlertaCargo(SydeRo.Context contexto, int IdAlerta)
        {
            List<AlertaCargo> si = contexto.AlertaCargos.Where(w => w.IdAlerta == IdAlerta).ToList();

            foreach (var atualiza in si)
            {
                atualiza.Ativo = false;
                atualiza.DataAtualizacao = System.DateTime.Now;

                // SaveChanges runs once per row, within the caller's transaction, so a
                // rollback there turns the earlier rows back on.
                contexto.SaveChanges();
            }
        }
        public List<Cargo> SelectAlertaCargoUpdate(int IdAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                // Nothing is run yet. The id query is composed into the Cargos filter and only
                // executes at ToList, which is why ToList must stay inside the using block.
                var listAlertaRegional = contexto.AlertaCargos.Where(f => f.IdAlerta == IdAlerta && f.Ativo == true).Select(s => s.IdCargo);

                return contexto.Cargos.Where(f => listAlertaRegional.Contains(f.Id)).ToList();
            }


        }
    }
    }
