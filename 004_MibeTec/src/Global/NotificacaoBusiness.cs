/*
 * Sends push notifications to the app and records the ones that go out. The two-argument
 * SendNotificacao fills in a lead-notification request, and the Context overload does the main
 * work. That overload first skips any GUID already registered for the same body type. It then
 * looks up the push tokens of the user and of the user's superior, and the client when one is
 * given. It picks a recipient, title and body from IdTipoCorpoNotificacao and pushes through
 * SendNotificacaoApp. Only after a successful push does it store the serialized payload and save a
 * Notificacao row within the caller's Context.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeTec.Avaliacoes;
using MibeTec.Base;
using MibeTec.Clientes;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Script.Serialization;

namespace MibeTec.Global
{
    /// <summary>
    /// Business layer for NotificacaoDTO; each instance talks to storage and the push service only
    /// through its own repository.
    /// </summary>
    public class NotificacaoBusiness : BaseBusiness<NotificacaoDTO>
    {
        /// <summary>
        /// Created in the constructor and shared by the history query, the push call, the token
        /// lookups and the save.
        /// </summary>
        private readonly NotificacaoRepositorio _notificacaoRepositorio;

        public NotificacaoBusiness()
        {
            _notificacaoRepositorio = new NotificacaoRepositorio();
        }

        /// <summary>
        /// Passes the user and paging position straight to the repository; any exception becomes
        /// Sucesso false with a fixed message, and the exception detail is dropped.
        /// </summary>
        public Retorno<List<NotificacaoHistoricoDTO>> SelectNotificacaoHistorico(int IdUsuario, int ProximoRegistro)
        {
            var retorno = new Retorno<List<NotificacaoHistoricoDTO>>();
            try
            {
                retorno.Data = _notificacaoRepositorio.SelectNotificacaoHistorico(IdUsuario, ProximoRegistro);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar histórico de humor!";
            }

            return retorno;
        }

        public Retorno<RetornoNotificacaoAppDTO> SendNotificacaoApp(NotificacaoAppDTO notificacao)
        {
            Retorno<RetornoNotificacaoAppDTO> retorno = new Retorno<RetornoNotificacaoAppDTO>();
            try
            {
                // Blocks on the repository task until the push service answers, then reads the raw
                // response text as a RetornoNotificacaoAppDTO.
                string response = _notificacaoRepositorio.SendNotificacaoApp(notificacao).Result;
                retorno.Data = JsonConvert.DeserializeObject<RetornoNotificacaoAppDTO>(response);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao enviar notificação";
            }

            return retorno;
        }

        /// <summary>
        /// Wrapper for the lead notification: it opens its own Context, fills a DTO for case 7006
        /// with a new GUID on every call, and copies only Sucesso and Mensagem from the overload's
        /// result.
        /// </summary>
        public Retorno SendNotificacao(int IdUsuario, int IdEmpresa, bool NovoLead)
        {
            Retorno retorno = new Retorno();
            using (var context = new Context())
            {
                NotificacaoDTO notificacaoCadastro = new NotificacaoDTO();
                notificacaoCadastro.GUID = Guid.NewGuid().ToString();
                notificacaoCadastro.IdUsuario = IdUsuario;
                notificacaoCadastro.IdEmpresa = IdEmpresa;
                notificacaoCadastro.IdTipoCorpoNotificacao = 7006;
                notificacaoCadastro.IdTipoFuncionalidade = 930;
                notificacaoCadastro.IdArea = 1;
                notificacaoCadastro.NovoLead = NovoLead;
                // The DTO carries no IdCliente, so the overload skips the client lookup; NovoLead
                // selects which of the two lead texts is sent.
                Retorno<int> retornoSendNotificacao = new NotificacaoBusiness().SendNotificacao(context, notificacaoCadastro);
                retorno.Sucesso = retornoSendNotificacao.Sucesso;
                retorno.Mensagem = retornoSendNotificacao.Mensagem;
            }
            return retorno;
        }

        /// <summary>
        /// Returns the new notification Id in Data when the push succeeds and the row is saved;
        /// when nothing is sent, the Retorno is returned as it was created.
        /// </summary>
        public Retorno<int> SendNotificacao(Context context, NotificacaoDTO notificacaoCadastro)
        {
            Retorno<int> retorno = new Retorno<int>();

            GuidRepositorio guidRepositorio = new GuidRepositorio();
            // Idempotence guard: a GUID already registered for this body type returns success at
            // once, so no second push or row is produced.
            if (guidRepositorio.ExisteNotificacao(notificacaoCadastro.GUID, notificacaoCadastro.IdTipoCorpoNotificacao))
            {
                retorno.Sucesso = true;
                return retorno;
            }

            NotificacaoAppDTO notificacaoApp = new NotificacaoAppDTO();
            notificacaoApp.data = new NotificacaoBodyDTO();

            string campoUsuario = "";
            // Both token lookups run before the switch for every body type; each returns a parsed
            // JSON object or null, and the out parameter names the key whose entry holds token,
            // imageUsuario and nome.
            dynamic UsuarioToken = SelectTokenUsuario(notificacaoCadastro.IdEmpresa, notificacaoCadastro.IdUsuario, out campoUsuario);

            string campoSuperior = "";
            dynamic SuperiorToken = SelectTokenUsuarioSuperior(notificacaoCadastro.IdEmpresa, notificacaoCadastro.IdUsuario, out campoSuperior);

            // Data stays unset unless IdCliente is given, and the cases that build a client-based
            // body read retornoCliente.Data.
            Retorno<ClienteCadastroDTO> retornoCliente = new Retorno<ClienteCadastroDTO>();
            if (notificacaoCadastro.IdCliente != null)
            {
                MibeTec.Clientes.ClienteBusiness _clienteBusiness = new MibeTec.Clientes.ClienteBusiness();
                retornoCliente = _clienteBusiness.SelectCliente((int)notificacaoCadastro.IdCliente);
            }

            string corpoNotificacao = "";
            string tituloNotificacao = "";
            bool enviarNotificacao = true;
            // Each case either clears enviarNotificacao when a token it needs is missing or sets
            // the recipient, title and body; a value with no case leaves enviarNotificacao true,
            // with an empty title and body and no recipient.
            switch (notificacaoCadastro.IdTipoCorpoNotificacao)
            {
                //CHECKIN FORA DA ROTA
                case 7000:

                    // Only status 2002 triggers the off-route alert, and it goes to the
                    // supervisor; a missing supervisor or user token silently skips the send.
                    if (notificacaoCadastro.IdTipoStatusLocalizacao != 2002 || SuperiorToken == null || UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        // The check-in alert is addressed to the superior's device, while the
                        // user's own token and image travel in the data section so that the
                        // receiver can tell who checked in.
                        notificacaoApp.to = SuperiorToken[campoSuperior].token;
                        notificacaoApp.data.TokenUsuario = UsuarioToken[campoUsuario].token;
                        notificacaoApp.data.ImageUsuario = UsuarioToken[campoUsuario].imageUsuario;

                        tituloNotificacao = "Check-In Fora da Rota";
                        corpoNotificacao = CorpoCheckInForaRota(UsuarioToken, campoUsuario, retornoCliente.Data, notificacaoCadastro.IdTipoStatusLocalizacao, notificacaoCadastro.Latitude, notificacaoCadastro.Longitude);
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                //CHECKOUT FORA DA ROTA
                case 7001:

                    // Same gating and addressing as the check-in case; only the title and body
                    // wording differ.
                    if (notificacaoCadastro.IdTipoStatusLocalizacao != 2002 || SuperiorToken == null || UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        notificacaoApp.to = SuperiorToken[campoSuperior].token;
                        notificacaoApp.data.TokenUsuario = UsuarioToken[campoUsuario].token;
                        notificacaoApp.data.ImageUsuario = UsuarioToken[campoUsuario].imageUsuario;

                        tituloNotificacao = "Check-Out Fora da Rota";
                        corpoNotificacao = CorpoCheckOutForaRota(UsuarioToken, campoUsuario, retornoCliente.Data, notificacaoCadastro.IdTipoStatusLocalizacao, notificacaoCadastro.Latitude, notificacaoCadastro.Longitude);
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                //INCLUSÃO NA AGENDA
                case 7002:
                    // From here on the cases notify the user themself, so only the user's token is
                    // required and the superior's token is ignored.
                    if (UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        notificacaoApp.to = UsuarioToken[campoUsuario].token;
                        tituloNotificacao = "Agenda";
                        corpoNotificacao = CorpoInclusaoAgenda(retornoCliente.Data, notificacaoCadastro.DataReferencia);
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                //INCLUSÃO NA NOTÍCIA
                case 7003:

                    if (UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        notificacaoApp.to = UsuarioToken[campoUsuario].token;
                        tituloNotificacao = "Notícia";
                        corpoNotificacao = CorpoInclusaoNoticia();
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                //INCLUSÃO NO TREINAMENTO
                case 7004:

                    if (UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        notificacaoApp.to = UsuarioToken[campoUsuario].token;
                        tituloNotificacao = "Treinamento";
                        corpoNotificacao = CorpoInclusaoTreinamento();
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                //INCLUSÃO NO Lead
                case 7006:

                    if (UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        notificacaoApp.to = UsuarioToken[campoUsuario].token;
                        tituloNotificacao = "Lead";
                        corpoNotificacao = CorpoNovoLead(notificacaoCadastro.NovoLead);
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "5";
                    }
                    break;

                case 7007:

                    if (UsuarioToken == null)
                        enviarNotificacao = false;
                    else
                    {
                        // Besides the text, this case attaches an object name and a JSON document
                        // loaded from the IdRegistro record, and uses a different
                        // IdTipoNotificacao from the other cases.
                        notificacaoApp.to = UsuarioToken[campoUsuario].token;

                        tituloNotificacao = "Uma loja da sua agenda foi justificada!";
                        corpoNotificacao = CorpoInclusaoAgendaJustificativa(retornoCliente.Data);
                        notificacaoApp.data.Objeto = "AgendaJustificativa";
                        notificacaoApp.data.Json = JsonAgendaJustificativa(notificacaoCadastro.IdRegistro);
                        notificacaoApp.data.IdTipoAlerta = "5502";
                        notificacaoApp.data.IdTipoNotificacao = "6906";
                    }
                    break;
            }

            // The common fields are filled even when enviarNotificacao is false, but the payload
            // is used only inside the block below.
            notificacaoApp.data.Titulo = tituloNotificacao;
            notificacaoApp.data.Messagem = corpoNotificacao;
            notificacaoApp.data.NomeUsuario = "";
            // The push data section carries every value as a string, so the numeric ids are
            // converted here.
            notificacaoApp.data.IdUsuario = notificacaoCadastro.IdUsuario.ToString();
            notificacaoApp.data.IdArea = notificacaoCadastro.IdArea.ToString();

            if (enviarNotificacao)
            {
                // A failed push saves nothing, and the DTO keeps its empty title and message.
                if (SendNotificacaoApp(notificacaoApp).Sucesso)
                {
                    // Title and message must be copied onto the DTO before InsertNotificacao,
                    // because InsertEntidadeNotificacao maps them from the DTO.
                    notificacaoCadastro.Titulo = notificacaoApp.data.Titulo;
                    notificacaoCadastro.Mensagem = notificacaoApp.data.Messagem;
                    JsonRetornoBusiness jsonRetornoBusiness = new JsonRetornoBusiness();
                    // The whole push payload is serialized and stored first, so that the saved
                    // notification can point to it through IdJsonRetorno.
                    Retorno<int> retornoJsonRetorno = jsonRetornoBusiness.InsertJsonRetorno(new JavaScriptSerializer().Serialize(notificacaoApp), null, 1216);
                    notificacaoCadastro.IdJsonRetorno = retornoJsonRetorno.Data;
                    retorno = InsertNotificacao(context, notificacaoCadastro);
                }
            }

            return retorno;
        }

        /// <summary>
        /// Builds the check-in text from the user's nome under campoUsuario, the client's name and
        /// the distance between the client's coordinates and the event's; IdTipoStatusLocalizacao
        /// is accepted but not used.
        /// </summary>
        public string CorpoCheckInForaRota(dynamic usuario, String campoUsuario, ClienteCadastroDTO cliente, int? IdTipoStatusLocalizacao, Double Latitude, Double Longitude)
        {
            decimal distancia = DistanciaLatLong(cliente, Latitude, Longitude);

            // The decimal is concatenated with its default ToString, so the server culture decides
            // the decimal separator shown to the reader.
            return usuario[campoUsuario].nome + " realizou Check-In no " + cliente.Nome + " à " + distancia + " metros de distância";

        }

        /// <summary>
        /// Same layout as the check-in body, with the wording for a check-out.
        /// </summary>
        public string CorpoCheckOutForaRota(dynamic usuario, String campoUsuario, ClienteCadastroDTO cliente, int? IdTipoStatusLocalizacao, Double Latitude, Double Longitude)
        {
            decimal distancia = DistanciaLatLong(cliente, Latitude, Longitude);

            return usuario[campoUsuario].nome + " realizou Check-Out no " + cliente.Nome + " à " + distancia + " metros de distância";
        }

        /// <summary>
        /// DataReferencia is inserted exactly as the caller formatted it; no date parsing happens
        /// here.
        /// </summary>
        public string CorpoInclusaoAgenda(ClienteCadastroDTO cliente, String DataReferencia)
        {
            return "Cliente: '" + cliente.Nome + "' incluído na agenda de " + DataReferencia;
        }

        public string CorpoInclusaoAgendaJustificativa(ClienteCadastroDTO cliente)
        {
            return "Cliente: '" + cliente.Nome;
        }
        public string CorpoInclusaoNoticia()
        {
            return "Nova notícia disponível";
        }

        public string CorpoInclusaoTreinamento()
        {
            return "Novo treinamento disponível";
        }

        /// <summary>
        /// true gives the new-lead text; false gives the text for interest added to an existing
        /// lead.
        /// </summary>
        public string CorpoNovoLead(bool NovoLead)
        {
            if (NovoLead)
                return "Novo lead disponível";

            return "Interesse adicionado em lead existente";

        }

        /// <summary>
        /// Reads the first column of every row in the first table and keeps only the last value; an
        /// empty table returns an empty string.
        /// </summary>
        public string JsonAgendaJustificativa(int Id)
        {
            AgendaJustificativaRepositorio agendaJustificativaRepositorio = new AgendaJustificativaRepositorio();

            var retorno = "";

            DataSet ds = agendaJustificativaRepositorio.SelectObjetoAgendaJustificativa(Id);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retorno = dr[0].ToString();
            }

            return retorno;

        }



        /// <summary>
        /// The client's stored coordinates go first and the event's coordinates second; the
        /// distance itself comes from the shared helper.
        /// </summary>
        public decimal DistanciaLatLong(ClienteCadastroDTO cliente, Double Latitude, Double Longitude)
        {
            return ZenraVel.Funcoes.Geral.CalcularDistancia(cliente.Latitude, cliente.Longitude, Latitude, Longitude);
        }

        /// <summary>
        /// The repository answers with JSON text; the literal text "null" means that no token is
        /// stored, and the method then returns null with campoUsuario empty.
        /// </summary>
        public dynamic SelectTokenUsuario(int IdEmpresa, int IdUsuario, out string campoUsuario)
        {
            campoUsuario = "";
            string response = _notificacaoRepositorio.SelectTokenUsuario(IdEmpresa, IdUsuario).Result;
            if (response != "null")
            {
                // campoUsuario ends as the last top-level key; with a response such as
                // {"k1":{...}} it becomes "k1", and callers then index the dynamic object with
                // that key.
                foreach (KeyValuePair<string, JToken> e in JObject.Parse(response))
                {
                    campoUsuario = e.Key;
                }
                // Returned as a JObject typed dynamic, so callers can write obj[key].token without
                // static types.
                return JObject.Parse(response);
            }

            return null;
        }

        /// <summary>
        /// Resolves the superior through the hierarchy first, then reuses the repository's token
        /// lookup for that superior's id.
        /// </summary>
        public dynamic SelectTokenUsuarioSuperior(int IdEmpresa, int IdUsuario, out string campoSuperior)
        {
            campoSuperior = "";
            UsuarioHierarquiaBusiness usuarioHierarquiaBusiness = new UsuarioHierarquiaBusiness();
            Retorno<int> retornoUsuarioSuperior = usuarioHierarquiaBusiness.SelectUsuarioSuperior(IdUsuario);
            if (retornoUsuarioSuperior.Sucesso)
            {
                // A superior id of 0 is treated as having no superior, the same as a failed
                // hierarchy lookup or a "null" token response: all three return null with
                // campoSuperior empty.
                if (retornoUsuarioSuperior.Data != 0)
                {
                    string response = _notificacaoRepositorio.SelectTokenUsuario(IdEmpresa, retornoUsuarioSuperior.Data).Result;
                    if (response != "null")
                    {
                        foreach (KeyValuePair<string, JToken> e in JObject.Parse(response))
                        {
                            campoSuperior = e.Key;
                        }
                        return JObject.Parse(response);
                    }

                    return null;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Saves inside the caller's Context; a null result from Save and an exception both give
        /// Sucesso false, and only the exception case passes its own message on.
        /// </summary>
        public Retorno<int> InsertNotificacao(Context context, NotificacaoDTO notificacao)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                Notificacao registro = _notificacaoRepositorio.Save(context, InsertEntidadeNotificacao(notificacao));
                if (registro != null)
                {
                    retorno.Data = registro.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Notificação";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        #region "Insert Entidades"

        /// <summary>
        /// Maps the DTO onto a new entity that is active and has no update date; IdArea, NovoLead
        /// and the other routing fields are not stored.
        /// </summary>
        private Notificacao InsertEntidadeNotificacao(NotificacaoDTO notificacao)
        {
            Notificacao entidade = new Notificacao()
            {
                Titulo = notificacao.Titulo,
                Mensagem = notificacao.Mensagem,
                IdUsuario = notificacao.IdUsuario,
                IdEmpresa = notificacao.IdEmpresa,
                IdJsonRetorno = notificacao.IdJsonRetorno,
                IdTipoFuncionalidade = notificacao.IdTipoFuncionalidade,
                IdTipoCorpoNotificacao = notificacao.IdTipoCorpoNotificacao,
                GUID = notificacao.GUID
            };
            entidade.Ativo = true;
            // The pt-br format provider does not change a value that is already a DateTime, so
            // this stores the server's local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.DataAtualizacao = null;
            return entidade;
        }

        #endregion "Insert Entidades"
    }
}
