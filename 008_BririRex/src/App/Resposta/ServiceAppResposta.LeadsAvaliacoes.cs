/*
 * Serves the app's lookup endpoints for leads, evaluations, facilities, structure values, reports,
 * alerts, segments, states and time-clock data, each answering with a JSON stream. Every method
 * follows one path: create an empty Retorno<IDictionary<string, object>> envelope, ask a business
 * class for the data, and on success turn the result into the app's DTO shape with
 * ConverterDTO.ToDtoApp, or else copy the business failure's Sucesso and Mensagem. Exceptions are
 * caught, most are recorded through ErroBusiness, and the client gets a fixed message instead. The
 * methods share no state beyond path values the class holds, such as caminhoIcones, which some of
 * them pass to the business layer.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MibeTec.Alertas;
using MibeTec.Avaliacoes;
using MibeTec.Erros;
using MibeTec.Estruturas;
using MibeTec.Facilities;
using MibeTec.Global;
using MibeTec.Leads;
using MibeTec.PontoEletronico;
using MibeTec.Relatorios;
using QualeMex.Alertas;
using QualeMex.Avaliacoes;
using QualeMex.Facilities;
using QualeMex.Global;
using QualeMex.Leads;
using QualeMex.PontoEletronico;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using ZenraVel.Util;
using BelreVik.PontoEletronico;
using System;
using System.Collections.Generic;
using System.IO;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        /// <summary>
        /// Returns the leads of one product for a company and user as a JSON stream. IdProdutoLead
        /// stays a string and is passed to LeadBusiness unchanged, together with the class's
        /// caminhoIcones path.
        /// </summary>
        public Stream SelectLeadPorProdutoLead(int IdEmpresa, int IdUsuario, string IdProdutoLead)
        {
            // Data is typed as a dictionary, so ToDtoApp's output is what the app receives, not
            // the business objects themselves.
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new LeadBusiness().SelectLeadPorProdutoLead(IdEmpresa, IdUsuario, IdProdutoLead, caminhoIcones);
                // Sucesso on the business result decides the branch; on success the envelope's own
                // Sucesso and Mensagem are left as the Retorno constructor set them.
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<LeadDTO>>(retorno.Data);
                }
                else
                {
                    // Copying both fields passes the business layer's own message through to the
                    // app, and Data stays unset on this path.
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The stack trace and message are stored under the requesting user's id before the
                // fixed text replaces the real error for the client.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os produtos!";
            }
            // The serialization call sits outside the try, so it runs on every path, and anything
            // it throws is not covered by the catch above.
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the history entries of one lead. IdUsuario is not sent to the business layer; it
        /// is only used to tag the error record if the query or conversion throws.
        /// </summary>
        public Stream SelectHistoricoLead(int IdLead, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new LeadBusiness().SelectHistoricoLead(IdLead, caminhoIcones);
                if (retorno.Sucesso)
                {
                    // A throw inside ToDtoApp also lands in the catch below, so a conversion
                    // problem reaches the app as the same history message.
                    ret.Data = ConverterDTO.ToDtoApp<List<HistoricoLeadDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar o histórico!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the scheduled history entries for a company and user, using caminhoIcones like
        /// the other lead queries.
        /// </summary>
        public Stream SelectHistoricoLeadAgenda(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // Both ids and the icon path go to LeadBusiness; filtering by user or company is
                // decided there.
                var retorno = new LeadBusiness().SelectHistoricoLeadAgenda(IdEmpresa, IdUsuario, caminhoIcones);
                if (retorno.Sucesso)
                {
                    // Each scheduled entry is shaped as a HistoricoLeadAgendadoDTO, a different
                    // shape from the plain lead history above.
                    ret.Data = ConverterDTO.ToDtoApp<List<HistoricoLeadAgendadoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os históricos agendados!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the activity types a company uses for leads. IdUsuario serves only the error
        /// record; the query itself takes the company id and the icon path.
        /// </summary>
        public Stream SelectTipoAtividadeLead(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new LeadBusiness().SelectTipoAtividadeLead(IdEmpresa, caminhoIcones);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<TipoAtividadeLeadDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os tipos de atividade!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the lead phase types of a company. No icon path is passed here, unlike the
        /// history and activity-type queries.
        /// </summary>
        public Stream SelectTipoFaseLead(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // Only IdEmpresa reaches the business layer; IdUsuario is kept for logging in the
                // catch.
                var retorno = new LeadBusiness().SelectTipoFaseLead(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<TipoFaseLeadDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os tipos de fase!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the lead origin types of a company, with the same company-only query and
        /// user-tagged logging as the phase types above.
        /// </summary>
        public Stream SelectTipoOrigemLead(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new LeadBusiness().SelectTipoOrigemLead(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<TipoOrigemLeadDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os tipos de origem!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the facilities locations for a user, queried by the user id alone.
        /// </summary>
        public Stream SelectLocalFacilities(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // The user id is both the query key and the id the error record is stored under.
                var retorno = new LocalFacilitiesBusiness().SelectLocalFacilities(IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<LocalFacilitiesDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os locais!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the forms per facilities location for a user, each entry shaped as a
        /// LocalFacilitiesFormularioDTO.
        /// </summary>
        public Stream SelectLocalFacilitiesFormulario(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new LocalFacilitiesBusiness().SelectLocalFacilitiesFormulario(IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<LocalFacilitiesFormularioDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os formulários por local!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the per-metre values by postal code for a user. The Data string is passed to
        /// EstruturaBusiness as is, so its format is whatever that method expects.
        /// </summary>
        public Stream SelectCEPValorMetro(int idUsuario, String Data)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // No parsing happens here; a Data value the business layer cannot handle shows up
                // either as its failure message or, if it throws, as the fixed message below.
                var retorno = new EstruturaBusiness().SelectCEPValorMetro(idUsuario, Data);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<CEPValorMetroDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os valores de CEP!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the date-and-time records of the user's latest surveys as RetornoDataHoraDTO
        /// entries.
        /// </summary>
        public Stream SelectRetornaDataUltimasPesquisas(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new RetornoDataHoraBusiness().SelectRetornaDataUltimasPesquisas(IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<RetornoDataHoraDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                // This message names no subject, so on the app side this failure cannot be told
                // apart by text alone.
                ret.Mensagem = "Ocorreu um erro ao carregar!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the user's latest coaching history, read through RelatorioBusiness.
        /// </summary>
        public Stream SelectHistoricoUltimosCoaching(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try {
                var retorno = new RelatorioBusiness().SelectHistoricoUltimosCoaching(IdUsuario);
                if (retorno.Sucesso) {
                    // Each history row becomes a HistoricoCoachingDTO before serialization.
                    ret.Data = ConverterDTO.ToDtoApp<List<HistoricoCoachingDTO>>(retorno.Data);
                }
                else {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex) {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar histórico de coaching!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the history of one client, read through RelatorioBusiness by the client id
        /// alone.
        /// </summary>
        public Stream SelectHistoricoCliente(int IdCliente)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new RelatorioBusiness().SelectHistoricoCliente(IdCliente);
                if (retorno.Sucesso)
                {
                    // The rows are shaped as HistoricoClienteDTO entries.
                    ret.Data = ConverterDTO.ToDtoApp<List<HistoricoClienteDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The only id this method has is IdCliente, and that is the value handed to
                // IncluirErro.
                new ErroBusiness().IncluirErro(IdCliente, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar histórico de coaching!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the evaluations already carried out for a company and user, as
        /// AvaliacaoRealizadaDTO entries.
        /// </summary>
        public Stream SelectAvaliacao(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new AvaliacaoBusiness().SelectAvaliacao(IdEmpresa, IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<AvaliacaoRealizadaDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar as avaliações!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the overall result of one evaluation for a company and user.
        /// </summary>
        public Stream SelectAvaliacaoRetornoGeral(int IdAvaliacao, int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try {
                var retorno = new AvaliacaoBusiness().SelectAvaliacaoRetornoGeral(IdAvaliacao, IdEmpresa, IdUsuario);
                if (retorno.Sucesso) {
                    // Unlike its neighbours, this converts a single AvaliacaoRetornoDTO instead of
                    // a list, so the app gets one object in Data.
                    ret.Data = ConverterDTO.ToDtoApp<AvaliacaoRetornoDTO>(retorno.Data);
                }
                else {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex) {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os alertas!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the tabs of a company's evaluation screen, queried by company id only.
        /// </summary>
        public Stream SelectTabsAvaliacao(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try {
                var retorno = new AvaliacaoBusiness().SelectTabsAvaliacao(IdEmpresa);
                if (retorno.Sucesso) {
                    ret.Data = ConverterDTO.ToDtoApp<List<TabsAvaliacaoDTO>>(retorno.Data);
                }
                else {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ) {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar as tabs da avaliação!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the online surveys for a company and user as PesquisaOnlineAppDTO entries.
        /// </summary>
        public Stream SelectPesquisaOnlineApp(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new AvaliacaoBusiness().SelectPesquisaOnlineApp(IdEmpresa, IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<PesquisaOnlineAppDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar as pesquisas!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }
        /// <summary>
        /// Returns the alerts of a company and user, using AlertaBusiness's app-specific query
        /// rather than a general one.
        /// </summary>
        public Stream SelectAlerta(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // SelectAlertaApp is the business call behind this endpoint, so changes to alert
                // rules for the app belong there.
                var retorno = new AlertaBusiness().SelectAlertaApp(IdEmpresa, IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<AlertaDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os alertas!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the segments of a company, queried by company id alone.
        /// </summary>
        public Stream SelectSegmento(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new SegmentoBusiness().SelectSegmento(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<SegmentoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // No user id is known here, so null goes in its place and the company id is
                // appended to the message text, e.g. "Timeout - IdEmpresa: 7".
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os segmentos!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the typologies of a company, with the same company-only query as the segments
        /// above.
        /// </summary>
        public Stream SelectTipologia(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new TipologiaBusiness().SelectTipologia(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<TipologiaDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // As with segments, the error record carries no user and keeps the company id
                // inside the message text.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os Tipologia!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the states available for a user, queried and logged by the same user id.
        /// </summary>
        public Stream SelectEstado(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new EstadoBusiness().SelectEstado(IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<EstadoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os estados!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the embedded applications set up for a company, as AplicativoEmbarcadoDTO
        /// entries.
        /// </summary>
        public Stream SelectAplicativoEmbarcado(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new AplicativoEmbarcadoBusiness().SelectAplicativoEmbarcado(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<AplicativoEmbarcadoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The company id is again folded into the message because the first argument is
                // null.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os aplicativos embarcados!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the user's travel records through DeslocamentoBusiness's app query.
        /// </summary>
        public Stream SelectDeslocamentoApp(int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new DeslocamentoBusiness().SelectDeslocamentoApp(IdUsuario);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<DeslocamentoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os deslocamentos!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the time entries of the user's subordinates for one month. Mes and Ano stay
        /// strings and go through unchanged, together with the class's caminhoImagem path.
        /// </summary>
        public Stream SelectApontamentoSubordinados(int IdUsuario, string Mes, string Ano)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                // This query uses caminhoImagem, not caminhoIcones, so it depends on a different
                // path value held by the class.
                var retorno = new DeslocamentoBusiness().SelectApontamentoSubordinados(IdUsuario, Mes, Ano, caminhoImagem);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<ApontamentoSubordinadosDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os apontamentos!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the time-clock occurrences for a company and user, passing the class's
        /// caminhoImagemOcorrenciaPonto path to the business layer.
        /// </summary>
        public Stream SelectOcorrenciaPontoEletronico(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new OcorrenciaPontoEletronicoBusiness().SelectOcorrenciaPontoEletronico(IdEmpresa,IdUsuario, caminhoImagemOcorrenciaPonto);
                if (retorno.Sucesso)
                {
                    // Each occurrence is shaped as an OcorrenciaPontoEletronicoDTO before the
                    // envelope is serialized.
                    ret.Data = ConverterDTO.ToDtoApp<List<OcorrenciaPontoEletronicoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar as ocorrências!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }

        /// <summary>
        /// Returns the travel types of a company that go through approval, queried by company id
        /// only.
        /// </summary>
        public Stream SelectTipoDeslocamentoAprovacao(int IdEmpresa)
        {
            Retorno<IDictionary<string, object>> ret = new Retorno<IDictionary<string, object>>();
            try
            {
                var retorno = new DeslocamentoBusiness().SelectTipoDeslocamentoAprovacao(IdEmpresa);
                if (retorno.Sucesso)
                {
                    ret.Data = ConverterDTO.ToDtoApp<List<TipoDeslocamentoAprovacaoDTO>>(retorno.Data);
                }
                else
                {
                    ret.Sucesso = retorno.Sucesso;
                    ret.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os tipos de aprovação!";
            }
            return RetornoJsonApp.RetornoJson(ret);
        }
    }
}
