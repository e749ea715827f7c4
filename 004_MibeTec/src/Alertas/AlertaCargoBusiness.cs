/*
 * Keeps the cargos linked to an alert in line with a submitted AlertaCadastroDTO, and reads those
 * cargos back as DTOs for editing. InsertAlertaCargo first deactivates all of the alert's links
 * through the repository. It then walks the submitted ids. Ids that already have a row go to
 * AtivarDesativarAlertaCargo, and the others get a new active row built by InsertEntidadeAlerta.
 * ValidaDuplicidade picks between the two paths using its own short-lived Context. Errors come
 * back inside the Retorno instead of being thrown.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Alertas;
using QualeMex.Base;
using WellaNix.Alertas;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Alertas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MibeTec.Alertas
{
    public class AlertaCargoBusiness : BaseBusiness<BaseDTO>
    {
        private readonly AlertaCargoRepositorio _alertaCargoRepositorio;

        public AlertaCargoBusiness()
        {
            this._alertaCargoRepositorio = new AlertaCargoRepositorio();
        }

        public Retorno<int> InsertAlertaCargo(Context context, AlertaCadastroDTO Alerta, int IdAlerta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Deactivation runs before the loop so that a cargo left out of Alerta.IdCargo
                // ends up inactive. When IdCargo is null or empty, only this step runs and Data
                // keeps its default.
                _alertaCargoRepositorio.DesativarTodosAlertaCargo(context, IdAlerta);

                if (Alerta.IdCargo != null)
                {
                    foreach (int Cargo in Alerta.IdCargo)
                    {
                        // Example: with IdCargo [3, 7], where only 3 already has a row, 3 goes to
                        // the repository's activate/deactivate call and 7 gets a new row. Data
                        // then ends as the Id of 7's row.
                        if (ValidaDuplicidade(IdAlerta, Cargo))
                        {
                            _alertaCargoRepositorio.AtivarDesativarAlertaCargo(context, IdAlerta, Cargo);
                        }

                        else
                        {
                            var validar = _alertaCargoRepositorio.Save(context, InsertEntidadeAlerta(IdAlerta, Cargo));
                            if (validar != null)
                            {
                                // Data is overwritten on every new row, so only the Id of the last
                                // row saved is returned.
                                retorno.Data = validar.Id;
                            }
                            else
                            {
                                // The loop carries on after a failed save and nothing sets Sucesso
                                // back, so one failed save marks the whole call as failed.
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Erro ao salvar cargo";

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private AlertaCargo InsertEntidadeAlerta(int IdAlerta, int IdCargo)
        {
            AlertaCargo alerta = new AlertaCargo()
            {
                IdAlerta = IdAlerta,
                IdCargo = IdCargo
            };
            alerta.Ativo = true;
            // Each new link starts active and carries the current local time as its inclusion
            // date.
            alerta.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return alerta;
        }

        private bool ValidaDuplicidade(int IdAlerta, int IdCargo)
        {
            bool retorno = false;

            // The check uses a new Context of its own, not the one passed to InsertAlertaCargo.
            // The query has no Ativo filter, so a row counts as existing whether or not it is
            // active.
            using (var contexto = new Context())
            {
                var alerta = contexto.AlertaCargos.
                             Where(x => x.IdAlerta == IdAlerta && x.IdCargo == IdCargo).FirstOrDefault();

                if (alerta != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<List<QualeMex.Cargos.CargoDTO>> SelectAlertaCargoUpdate(int IdAlerta)
        {
            Retorno<List<QualeMex.Cargos.CargoDTO>> retorno = new Retorno<List<QualeMex.Cargos.CargoDTO>>();

            Context contexto = new Context();

            try
            {
                List<WellaNix.Cargos.Cargo> lista = _alertaCargoRepositorio.SelectAlertaCargoUpdate(IdAlerta);
                // DynamicMap builds the DTO list from the entity list by matching members. Any
                // repository or mapping exception gives the not-found message and leaves Data
                // unset.
                retorno.Data = Mapper.DynamicMap<List<QualeMex.Cargos.CargoDTO>>(lista);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum alerta encontrado!";
            }

            return retorno;
        }
    }
}
