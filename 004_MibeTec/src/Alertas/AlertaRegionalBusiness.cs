/*
 * Maintains the regionais tied to an alert according to the ids in an AlertaCadastroDTO, and
 * returns those regionais as RegionalDTO. The insert deactivates all of the alert's regional
 * links, then visits each submitted id. A pair found by ValidaDuplicidade is passed to
 * AtivarDesativarAlertaRegional, and any other pair is saved as a new active AlertaRegional.
 * Results and errors are carried in Retorno objects, so callers must check Sucesso instead of
 * catching exceptions.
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
    public class AlertaRegionalBusiness : BaseBusiness<BaseDTO>
    {
        private readonly AlertaRegionalRepositorio _alertaRegionalRepositorio;

        public AlertaRegionalBusiness()
        {
            this._alertaRegionalRepositorio = new AlertaRegionalRepositorio();
        }

        public Retorno<int> InsertAlertaRegional(Context context, AlertaCadastroDTO Alerta, int IdAlerta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Everything is deactivated up front, so a regional dropped from the form is left
                // inactive. A null IdRegional skips the loop and leaves Data at its default.
                _alertaRegionalRepositorio.DesativarTodosAlertaRegional(context, IdAlerta);

                if (Alerta.IdRegional != null)
                {
                    foreach (int Regional in Alerta.IdRegional)
                    {
                        // Example: IdRegional [1, 6], where both already have rows, sends both to
                        // AtivarDesativarAlertaRegional and inserts nothing, so Data is never set.
                        if (ValidaDuplicidade(IdAlerta, Regional))
                        {
                            _alertaRegionalRepositorio.AtivarDesativarAlertaRegional(context, IdAlerta, Regional);
                        }

                        else
                        {
                            var validar = _alertaRegionalRepositorio.Save(context, InsertEntidadeAlerta(IdAlerta, Regional));
                            if (validar != null)
                            {
                                // Only the last insert's Id survives, because every new row
                                // overwrites Data.
                                retorno.Data = validar.Id;
                            }
                            else
                            {
                                // Sucesso is never reset to true afterwards, so the whole call
                                // reports failure even if later ids save normally.
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Erro ao salvar regional";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // The exception message is passed straight to the caller, and the loop stops at
                // the failing id.
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private AlertaRegional InsertEntidadeAlerta(int IdAlerta, int IdRegional)
        {
            AlertaRegional alerta = new AlertaRegional()
            {
                IdAlerta = IdAlerta,
                IdRegional = IdRegional
            };
            alerta.Ativo = true;
            // The new link is active from the start and dated with the current local time.
            alerta.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return alerta;
        }

        private bool ValidaDuplicidade(int IdAlerta, int IdRegional)
        {
            bool retorno = false;

            // The lookup runs in its own Context and does not filter on Ativo, so an old
            // deactivated link is reused instead of duplicated.
            using (var contexto = new Context())
            {
                var alerta = contexto.AlertaRegionals.
                             Where(x => x.IdAlerta == IdAlerta && x.IdRegional == IdRegional).FirstOrDefault();

                if (alerta != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<List<QualeMex.Global.RegionalDTO>> SelectAlertaRegionalUpdate(int IdAlerta)
        {
            Retorno<List<QualeMex.Global.RegionalDTO>> retorno = new Retorno<List<QualeMex.Global.RegionalDTO>>();

            Context contexto = new Context();

            try
            {
                List<WellaNix.Global.Regional> lista = _alertaRegionalRepositorio.SelectAlertaRegionalUpdate(IdAlerta);
                // Any exception during the repository query or the mapping produces the fixed
                // not-found message, with Data left unset.
                retorno.Data = Mapper.DynamicMap<List<QualeMex.Global.RegionalDTO>>(lista);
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
