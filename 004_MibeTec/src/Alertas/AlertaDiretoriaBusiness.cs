/*
 * Synchronises the diretorias attached to an alert with the ids in an AlertaCadastroDTO, and
 * returns the attached diretorias as DTOs. InsertAlertaDiretoria clears the alert by deactivating
 * all of its diretoria links, then handles each submitted id. An id that already has a row is
 * passed to AtivarDesativarAlertaDiretoria, and an id without one is saved as a new active
 * AlertaDiretoria. ValidaDuplicidade makes that choice with a separate Context, while the
 * repository calls use the caller's Context.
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
    public class AlertaDiretoriaBusiness : BaseBusiness<BaseDTO>
    {
        private readonly AlertaDiretoriaRepositorio _alertaDiretoriaRepositorio;

        public AlertaDiretoriaBusiness()
        {
            this._alertaDiretoriaRepositorio = new AlertaDiretoriaRepositorio();
        }

        public Retorno<int> InsertAlertaDiretoria(Context context, AlertaCadastroDTO Alerta, int IdAlerta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // This must come first. Any diretoria missing from the submitted list stays
                // deactivated, and a null or empty list leaves the alert with no active diretoria.
                _alertaDiretoriaRepositorio.DesativarTodosAlertaDiretoria(context, IdAlerta);

                if (Alerta.IdDiretoria != null)
                {
                    foreach (int Diretoria in Alerta.IdDiretoria)
                    {
                        // Example: with IdDiretoria [2, 5, 9], where 5 already has a row, ids 2
                        // and 9 are inserted and 5 goes to the repository's activate/deactivate
                        // call. Data ends as the Id of 9's new row.
                        if (ValidaDuplicidade(IdAlerta, Diretoria))
                        {
                            _alertaDiretoriaRepositorio.AtivarDesativarAlertaDiretoria(context, IdAlerta, Diretoria);
                        }

                        else
                        {
                            var validar = _alertaDiretoriaRepositorio.Save(context, InsertEntidadeAlerta(IdAlerta, Diretoria));
                            if (validar != null)
                            {
                                // Data holds the Id of the most recent insert only. If every id
                                // already had a row, Data stays at its default.
                                retorno.Data = validar.Id;
                            }
                            else
                            {
                                // Nothing later sets Sucesso to true again, so a single failed
                                // save fails the whole call even though later ids are still
                                // processed.
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Erro ao salvar diretoria";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // An exception stops the loop. Steps already sent to the repository before it are
                // not undone here.
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private AlertaDiretoria InsertEntidadeAlerta(int IdAlerta, int IdDiretoria)
        {
            AlertaDiretoria alerta = new AlertaDiretoria()
            {
                IdAlerta = IdAlerta,
                IdDiretoria = IdDiretoria
            };
            alerta.Ativo = true;
            // The row is created active and stamped with the current local time.
            alerta.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return alerta;
        }

        private bool ValidaDuplicidade(int IdAlerta, int IdDiretoria)
        {
            bool retorno = false;

            // The lookup ignores Ativo, so a previously deactivated link is found and reused
            // instead of duplicated.
            using (var contexto = new Context())
            {
                var alerta = contexto.AlertaDiretorias.
                             Where(x => x.IdAlerta == IdAlerta && x.IdDiretoria == IdDiretoria).FirstOrDefault();

                if (alerta != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<List<QualeMex.Global.DiretoriaDTO>> SelectAlertaDiretoriaUpdate(int IdAlerta)
        {
            Retorno<List<QualeMex.Global.DiretoriaDTO>> retorno = new Retorno<List<QualeMex.Global.DiretoriaDTO>>();

            Context contexto = new Context();

            try
            {
                List<WellaNix.Global.Diretoria> lista = _alertaDiretoriaRepositorio.SelectAlertaDiretoriaUpdate(IdAlerta);
                // Repository or mapping failures are reported with the fixed not-found message,
                // and the exception itself is discarded.
                retorno.Data = Mapper.DynamicMap<List<QualeMex.Global.DiretoriaDTO>>(lista);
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
