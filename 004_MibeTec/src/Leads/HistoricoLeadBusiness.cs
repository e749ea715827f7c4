/*
 * Creates and updates lead activity history entries by turning the incoming DTO into a
 * HistoricoLead entity and handing it to HistoricoLeadRepositorio. Inserts run on a Context
 * supplied by the caller, so they can join the caller's transaction, while updates go to the
 * repository without one. Both public methods catch every exception and report it only through
 * Sucesso and a fixed message, so callers must check the returned Retorno instead of expecting a
 * throw.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Retornos;
using BelreVik.Leads;
using System;
using System.Globalization;

namespace MibeTec.Leads
{
    public class HistoricoLeadBusiness : BaseBusiness<HistoricoLeadDTO>
    {
        /// <summary>
        /// Created once per business instance and shared by both public methods.
        /// </summary>
        private readonly HistoricoLeadRepositorio _historicoLeadRepositorio;

        public HistoricoLeadBusiness()
        {
            _historicoLeadRepositorio = new HistoricoLeadRepositorio();
        }

        /// <summary>
        /// Returns the new row's id in Data on success. A null result from Save and any exception
        /// lead to the same outcome: Sucesso false and the same message, with the exception detail
        /// discarded. That includes a date string that InsertEntidade cannot parse.
        /// </summary>
        public Retorno<int> InsertHistoricoLead(Context context, HistoricoLeadDTO HistoricoLead)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var HistoricoLeadEntidade = _historicoLeadRepositorio.Save(context, InsertEntidade(HistoricoLead));

                if (HistoricoLeadEntidade != null)
                {
                    retorno.Data = HistoricoLeadEntidade.Id;
                    retorno.Mensagem = "Atividade incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Historico";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Historico";
            }

            return retorno;
        }

        /// <summary>
        /// The repository's Retorno replaces the local one, and its message is then overwritten
        /// with the completion text, so the repository's own message never reaches the caller. An
        /// exception yields a new failure message instead.
        /// </summary>
        public Retorno UpdateHistoricoLead(int IdHistoricoLead, string Observacao,double Latitude,double Longitude,bool GPS)
        {
            Retorno retorno = new Retorno();

            try
            {
                retorno = _historicoLeadRepositorio.UpdateHistoricoLead(IdHistoricoLead, Observacao, Latitude, Longitude, GPS);
                retorno.Mensagem = "Atividade concluída com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar histórico";
            }

            return retorno;
        }

        /// <summary>
        /// Null or empty date strings become null. Any other value is parsed with the Brazilian
        /// Portuguese format, which reads the day before the month, so text written in another
        /// order may parse to a different date or throw.
        /// </summary>
        private HistoricoLead InsertEntidade(HistoricoLeadDTO HistoricoLead)
        {
            var EntidadeBase = new HistoricoLead
            {
                IdLead = HistoricoLead.IdLead,
                Descricao = HistoricoLead.Descricao,
                DataAgendamento = !string.IsNullOrEmpty(HistoricoLead.DataAgendamento) ? Convert.ToDateTime(HistoricoLead.DataAgendamento, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null,
                DataRealizacao = !string.IsNullOrEmpty(HistoricoLead.DataRealizacao) ? Convert.ToDateTime(HistoricoLead.DataRealizacao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat) : (DateTime?)null,
                IdTipoAtividadeLead = HistoricoLead.IdTipoAtividadeLead,
                IdUsuario = HistoricoLead.IdUsuario,
                IdJsonRetorno = HistoricoLead.IdJsonRetorno,
                GUID = HistoricoLead.GUID,
                Bateria = HistoricoLead.Bateria,
                Rede = HistoricoLead.Rede,
                ImeiPrimario = HistoricoLead.ImeiPrimario,
                ImeiSecundario = HistoricoLead.ImeiSecundario,
                NumeroTelefone = HistoricoLead.NumeroTelefone,
                NomeEquipamento = HistoricoLead.NomeEquipamento,
                VersaoApp = HistoricoLead.VersaoApp,
                VersaoSOAparelho = HistoricoLead.VersaoSOAparelho, 
                Latitude = HistoricoLead.Latitude,
                Longitude = HistoricoLead.Longitude,
                GPS = HistoricoLead.GPS
            };

            EntidadeBase.Ativo = true;
            // Converting a DateTime with a format provider returns it unchanged, so this stores
            // the current local server time.
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return EntidadeBase;
        }
    }
}
