/*
 * Rebuilds the set of filiais linked to an alert from the ids in an AlertaCadastroDTO, and lists
 * them back as FilialDTO for editing. All existing links are deactivated first. Each submitted
 * filial then either goes to the repository's activate/deactivate call, when ValidaDuplicidade
 * finds a row for the pair, or is saved as a new active AlertaFilial. The outcome, and the Id of
 * the last inserted row, travel back in a Retorno.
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
    public class AlertaFilialBusiness : BaseBusiness<BaseDTO>
    {
        private readonly AlertaFilialRepositorio _alertaFilialRepositorio;

        public AlertaFilialBusiness()
        {
            this._alertaFilialRepositorio = new AlertaFilialRepositorio();
        }

        public Retorno<int> InsertAlertaFilial(Context context, AlertaCadastroDTO Alerta, int IdAlerta)
        {

            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Running this before the loop means the submitted list fully decides which
                // filiais remain active. With a null or empty IdFilial, every link stays
                // deactivated.
                _alertaFilialRepositorio.DesativarTodosAlertaFilial(context, IdAlerta);

                if (Alerta.IdFilial != null)
                {
                    foreach (int Filial in Alerta.IdFilial)
                    {
                        // Example: IdFilial [4, 4] inserts a row for 4 on the first pass. The
                        // second pass runs ValidaDuplicidade in a separate Context, and whether it
                        // sees that row depends on when the caller's Context persists it.
                        if (ValidaDuplicidade(IdAlerta, Filial))
                        {
                            _alertaFilialRepositorio.AtivarDesativarAlertaFilial(context, IdAlerta, Filial);
                        }

                        else
                        {
                            var validar = _alertaFilialRepositorio.Save(context, InsertEntidadeAlerta(IdAlerta, Filial));
                            if (validar != null)
                            {
                                // Each new row replaces the Id from the previous one, so Data
                                // reports only the last filial inserted.
                                retorno.Data = validar.Id;
                            }
                            else
                            {
                                // A failed save sets Sucesso to false for the whole call, while
                                // the loop still goes on with the remaining ids.
                                retorno.Sucesso = false;
                                retorno.Mensagem = "Erro ao salvar filial";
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

        private AlertaFilial InsertEntidadeAlerta(int IdAlerta, int IdFilial)
        {
            AlertaFilial alerta = new AlertaFilial()
            {
                IdAlerta = IdAlerta,
                IdFilial = IdFilial
            };
            alerta.Ativo = true;
            // New links always start active and carry the current local time.
            alerta.DataInclusao = Convert.ToDateTime(DateTime.Now,
                                                            System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return alerta;
        }

        private bool ValidaDuplicidade(int IdAlerta, int IdFilial)
        {
            bool retorno = false;

            // The query filters only on the two ids, so inactive rows also count as existing.
            using (var contexto = new Context())
            {
                var alerta = contexto.AlertaFilials.
                             Where(x => x.IdAlerta == IdAlerta && x.IdFilial == IdFilial).FirstOrDefault();

                if (alerta != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<List<QualeMex.Global.FilialDTO>> SelectAlertaFilialUpdate(int IdAlerta)
        {
            Retorno<List<QualeMex.Global.FilialDTO>> retorno = new Retorno<List<QualeMex.Global.FilialDTO>>();

            Context contexto = new Context();

            try
            {
                List<WellaNix.Global.Filial> lista = _alertaFilialRepositorio.SelectAlertaFilialUpdate(IdAlerta);
                // DynamicMap copies matching members from each Filial entity into a FilialDTO. On
                // any exception Data stays unset and the fixed not-found message is returned.
                retorno.Data = Mapper.DynamicMap<List<QualeMex.Global.FilialDTO>>(lista);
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
