/*
 * Serves read-only queries to the app as JSON streams, covering activities, processes, mood,
 * notifications, clients, justification types, goals and performance reports. Every public method
 * follows the same path. It creates an empty Retorno envelope over a dictionary and asks a freshly
 * built business object for typed data. On success it converts that data with
 * ConverterDTO.ToDtoApp; on failure it copies the business failure flag and message. It then
 * serializes the envelope with RetornoJsonApp.RetornoJson. The methods share no fields, so they
 * can be called in any order, and exceptions raised inside each try become a failed envelope with
 * a fixed Portuguese message.
 */
using MibeTec.Atividades;
using MibeTec.Clientes;
using MibeTec.Erros;
using MibeTec.Global;
using MibeTec.Produtos;
using MibeTec.Relatorios;
using MibeTec.Roteirizacao;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        /// <summary>
        /// Returns the activity list for one company, user and process. The three ids go to
        /// AtividadeBusiness.SelectAtividade unchanged, and no range or existence check is made on
        /// them at this level.
        /// </summary>
        public System.IO.Stream SelectAtividade(int IdEmpresa, int IdUsuario, int IdProcesso)
        {
            // The envelope is created before the try so that the catch block can still fill it in,
            // and so there is always an object to serialize at the end.
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Atividades.AtividadeDTO>> Retorno = new AtividadeBusiness().SelectAtividade(IdEmpresa, IdUsuario, IdProcesso);

                // On success only Data is assigned. Sucesso and Mensagem keep whatever values a
                // new Retorno starts with, so the client reads those defaults as the success
                // signal.
                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Atividades.AtividadeDTO>>(Retorno.Data);
                else
                {
                    // On a business failure Data is left untouched, and the client receives the
                    // business layer's own flag and message instead of the fixed text used in the
                    // catch.
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the user id, stack trace and message before the
                // envelope is marked failed. The client only ever sees the fixed message below,
                // never the exception text.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as Atividades!";
            }

            // Serialization sits outside the try, so it runs the same way for success, business
            // failure and a caught exception.
            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Offline variant of SelectAtividade: the same flow, keyed only by company and user,
        /// calling AtividadeBusiness.SelectAtividadeOffLine. It uses the same fixed error message
        /// as the online lookup.
        /// </summary>
        public System.IO.Stream SelectAtividadeOffLine(int IdEmpresa, int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Atividades.AtividadeDTO>> Retorno = new AtividadeBusiness().SelectAtividadeOffLine(IdEmpresa, IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Atividades.AtividadeDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as Atividades!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Lists the processes of a user. Unlike the other list methods in this class, it also
        /// writes a message when the successful result is empty.
        /// </summary>
        public System.IO.Stream SelectProcessoRetorno(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Atividades.ProcessoDTO>> Retorno = new ProcessoBusiness().SelectProcessoRetorno(IdUsuario);
                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Atividades.ProcessoDTO>>(Retorno.Data);

                    // An empty list still counts as success. Data holds the converted empty list
                    // and only Mensagem changes, so a client must check Sucesso, not the presence
                    // of a message, to detect failure. For example, zero processes leaves Sucesso
                    // at its default, sends an empty Data and sets the "no record" text.
                    if (Retorno.Data.ToList().Count == 0)
                        retornoDTO.Mensagem = "Nenhum registro encontrado!";
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // This catch drops the exception without calling ErroBusiness, so nothing about
                // the failure is logged. The client only gets the fixed message.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar processo!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns a single ProcessoAtividadeDTO for a process and activity pair rather than a
        /// list, so ToDtoApp converts one object into the dictionary.
        /// </summary>
        public System.IO.Stream SelectProcessoAtividadeRetorno(int IdProcesso, int IdAtividade)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<QualeMex.Atividades.ProcessoAtividadeDTO> Retorno = new ProcessoBusiness().SelectProcessoAtividadeRetorno(IdProcesso, IdAtividade);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<QualeMex.Atividades.ProcessoAtividadeDTO>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // No logging happens here, and the fixed text matches the offline variant below,
                // so the two failures look the same to the client.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar Processo Atividade!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Offline form of the single-record lookup. The parameters are declared user first and
        /// company second, and they are forwarded to
        /// ProcessoBusiness.SelectProcessoAtividadeRetornoOffLine in that same order.
        /// </summary>
        public System.IO.Stream SelectProcessoAtividadeRetornoOffLine(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<QualeMex.Atividades.ProcessoAtividadeDTO> Retorno = new ProcessoBusiness().SelectProcessoAtividadeRetornoOffLine(IdUsuario, IdEmpresa);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<QualeMex.Atividades.ProcessoAtividadeDTO>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar Processo Atividade!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns time-control entries filtered by process, activity, company, a status type id
        /// and user. All five ints go positionally to
        /// AtividadeBusiness.SelectControleHoraUsuarioAtividade, so swapping two parameters here or
        /// there would silently change the query without a compile error.
        /// </summary>
        public System.IO.Stream SelectControleHoraUsuarioAtividade(int IdProcesso, int IdAtividade, int IdEmpresa, int IdTipoStatusHorasUsuario, int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Atividades.ControleHoraUsuarioAtividadeDTO>> Retorno = new AtividadeBusiness().SelectControleHoraUsuarioAtividade(IdProcesso, IdAtividade, IdEmpresa, IdTipoStatusHorasUsuario, IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Atividades.ControleHoraUsuarioAtividadeDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in the other process and report methods, the exception is not passed to
                // ErroBusiness, so only the fixed message reaches the caller.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o Status do Usuário!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns one mood record for a user from HumorUsuarioBusiness, converted as a single
        /// object rather than a list.
        /// </summary>
        public System.IO.Stream SelectHumor(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<QualeMex.Global.HumorUsuarioDTO> Retorno = new HumorUsuarioBusiness().SelectHumor(IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<QualeMex.Global.HumorUsuarioDTO>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged under the requesting user before the envelope is marked
                // failed.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o Humor!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns a user's mood history as a list, using a new HumorUsuarioBusiness instance
        /// separate from the one SelectHumor creates.
        /// </summary>
        public System.IO.Stream SelectHumorHistorico(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Global.HumorHistoricoDTO>> Retorno = new HumorUsuarioBusiness().SelectHumorHistorico(IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Global.HumorHistoricoDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar histórico de humor!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns a user's notification history. ProximoRegistro is forwarded unchanged to
        /// NotificacaoBusiness.SelectNotificacaoHistorico, and how that value is interpreted is
        /// decided there, not here.
        /// </summary>
        public System.IO.Stream SelectNotificacaoHistorico(int IdUsuario, int ProximoRegistro)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Global.NotificacaoHistoricoDTO>> Retorno = new NotificacaoBusiness().SelectNotificacaoHistorico(IdUsuario, ProximoRegistro);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Global.NotificacaoHistoricoDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar histórico de notificação!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Looks up one client record by a numeric document through
        /// ClienteBusiness.SelectConsultaReceita. The document is taken as long, so values beyond
        /// the int range are accepted.
        /// </summary>
        public System.IO.Stream SelectConsultaReceita(int IdUsuario, long documento)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<QualeMex.Clientes.ClienteBDQualeMex> Retorno = new ClienteBusiness().SelectConsultaReceita(IdUsuario, documento);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<QualeMex.Clientes.ClienteBDQualeMex>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Logged under the user who made the lookup. The document number is not added to
                // the log message.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao consultar a Receita!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Searches a company's clients around a latitude and longitude, with the free-text busca,
        /// the distancia value and a bairro filter. The search is delegated to
        /// ClienteBusiness.SelectClienteBDNonio. No user id reaches this method, which is why its
        /// error log differs from the ones above.
        /// </summary>
        public System.IO.Stream SelectClienteBDLanrirel(int IdEmpresa, double Latitude, double Longitude, string busca, int distancia, string bairro)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Clientes.ClienteBDQualeMex>> Retorno = new ClienteBusiness().SelectClienteBDNonio(IdEmpresa, Latitude, Longitude, busca, distancia, bairro);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Clientes.ClienteBDQualeMex>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // IncluirErro receives null in place of a user id, so the company id is appended
                // to the message to identify the request. For example, with company 15 the logged
                // text is the exception message followed by " - IdEmpresa: 15".
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa.ToString());
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar os clientes Lanrirel!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns the justification types for schedule entries of one company from
        /// TipoAgendaJustificativaBusiness.
        /// </summary>
        public System.IO.Stream SelectTipoAgendaJustificativa(int IdEmpresa)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Global.TipoAgendaJustificativaDTO>> Retorno = new TipoAgendaJustificativaBusiness().SelectTipoAgendaJustificativa(IdEmpresa);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Global.TipoAgendaJustificativaDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Uses the same null-user logging as the client search, tagging the message with
                // the company id because no user is known.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa.ToString());
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar os Tipo Agenda Justificativa!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns a company's route justification types. The DTO comes from the Roteirizacao
        /// namespace, not Global like the schedule justifications.
        /// </summary>
        public System.IO.Stream SelectTipoRotaJustificativa(int IdEmpresa)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Roteirizacao.TipoRotaJustificativaDTO>> Retorno = new TipoRotaJustificativaBusiness().SelectTipoRotaJustificativa(IdEmpresa);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Roteirizacao.TipoRotaJustificativaDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Again logged without a user and tagged with the company id.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa.ToString());
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar os Tipo Rota Justificativa!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns goal indicator report rows for a user, narrowed to one client, from
        /// RelatorioBusiness.SelectRelatorioMetaIndicador.
        /// </summary>
        public System.IO.Stream SelectRelatorioMetaIndicador(int IdUsuario, int IdCliente)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.RelatorioMetaIndicadorDTO>> Retorno = new RelatorioBusiness().SelectRelatorioMetaIndicador(IdUsuario, IdCliente);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.RelatorioMetaIndicadorDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as metas!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns synthetic goal indicator rows for a user and an evaluation id. It uses the same
        /// DTO type as SelectRelatorioMetaIndicador, so the app receives the same field layout.
        /// </summary>
        public System.IO.Stream SelectRelatorioMetaIndicadorSintetico(int IdUsuario, int IdAvaliacao)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.RelatorioMetaIndicadorDTO>> Retorno = new RelatorioBusiness().SelectRelatorioMetaIndicadorSintetico(IdUsuario, IdAvaliacao);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.RelatorioMetaIndicadorDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as metas sintético!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns the synthetic goal indicators of a single user as
        /// MetaIndicadorSinteticoUsuarioDTO rows.
        /// </summary>
        public System.IO.Stream SelectMetaIndicadorSinteticoUsuario(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.MetaIndicadorSinteticoUsuarioDTO>> Retorno = new RelatorioBusiness().SelectMetaIndicadorSinteticoUsuario(IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.MetaIndicadorSinteticoUsuarioDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as metas usuário sintético!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Hierarchy form of SelectMetaIndicadorSinteticoUsuario, also scoped by company. It shares
        /// that method's DTO type and fixed error text, so a client cannot tell the two failures
        /// apart from the message alone.
        /// </summary>
        public System.IO.Stream SelectMetaIndicadorSinteticoHierarquiaUsuario(int IdUsuario, int IdEmpresa)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.MetaIndicadorSinteticoUsuarioDTO>> Retorno = new RelatorioBusiness().SelectMetaIndicadorSinteticoHierarquiaUsuario(IdUsuario, IdEmpresa);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.MetaIndicadorSinteticoUsuarioDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar as metas usuário sintético!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns the goal calculation rows for a user from RelatorioBusiness.SelectCalculoMeta.
        /// </summary>
        public System.IO.Stream SelectCalculoMeta(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.RelatorioCalculoMetaDTO>> Retorno = new RelatorioBusiness().SelectCalculoMeta(IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.RelatorioCalculoMetaDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar calculo meta!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Synthetic form of the goal calculation. The only difference from SelectCalculoMeta is
        /// the business call and the DTO type; the envelope handling is identical.
        /// </summary>
        public System.IO.Stream SelectCalculoMetaSintetico(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.CalculoMetaSinteticoDTO>> Retorno = new RelatorioBusiness().SelectCalculoMetaSintetico(IdUsuario);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.CalculoMetaSinteticoDTO>>(Retorno.Data);
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar calculo meta sintético!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns performance rows for a user within a company at DataReferencia. The date is
        /// forwarded exactly as received, with no truncation to a day or month at this level.
        /// </summary>
        public System.IO.Stream SelectPerformanceUsuarioEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.RelatorioDetalhePesquisaDTO>> Retorno = new RelatorioBusiness().SelectPerformanceUsuarioEmpresa(IdEmpresa, IdUsuario, DataReferencia);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.RelatorioDetalhePesquisaDTO>>(Retorno.Data);
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // Report errors in this group are not logged. The same generic report message is
                // shared with the hierarchy, detail, apuracao and client-goal methods.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o relatório!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Hierarchy counterpart of SelectPerformanceUsuarioEmpresa, with the same arguments and
        /// DTO type. It only calls a different business method.
        /// </summary>
        public System.IO.Stream SelectPerformanceHierarquiaEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.RelatorioDetalhePesquisaDTO>> Retorno = new RelatorioBusiness().SelectPerformanceHierarquiaEmpresa(IdEmpresa, IdUsuario, DataReferencia);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.RelatorioDetalhePesquisaDTO>>(Retorno.Data);
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o relatório!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns detailed performance rows for a user, company and reference date, converted from
        /// SelectPerformanceUsuarioDetalheDTO.
        /// </summary>
        public System.IO.Stream SelectPerformanceUsuarioDetalhe(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.SelectPerformanceUsuarioDetalheDTO>> Retorno = new RelatorioBusiness().SelectPerformanceUsuarioDetalhe(IdEmpresa, IdUsuario, DataReferencia);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.SelectPerformanceUsuarioDetalheDTO>>(Retorno.Data);
                    // This is the only method in this class that forwards the business message on
                    // success as well. Any informational text the business layer sets reaches the
                    // client alongside the data.
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o relatório!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns the action plans of a user. RetornoPlanoAcaoDTO is used unqualified and is
        /// resolved through one of the imported namespaces.
        /// </summary>
        public System.IO.Stream SelectPlanoAcao(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<RetornoPlanoAcaoDTO>> Retorno = new PlanoAcaoBusiness().SelectPlanoAcao(IdUsuario);

                if (Retorno.Sucesso)
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<RetornoPlanoAcaoDTO>>(Retorno.Data);
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Logged under the user before the fixed action-plan message is set.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar plano de ação!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns goal apuracao rows for a user at a reference date from
        /// RelatorioBusiness.SelectMetaApuracao. No company id is taken, unlike the performance
        /// methods.
        /// </summary>
        public System.IO.Stream SelectMetaApuracao(int IdUsuario, DateTime DataReferencia)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.MetaApuracaoDTO>> Retorno = new RelatorioBusiness().SelectMetaApuracao(IdUsuario, DataReferencia);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.MetaApuracaoDTO>>(Retorno.Data);
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in the other reports, the exception is discarded and not logged.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o relatório!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }

        /// <summary>
        /// Returns the per-client goal rows for a user from RelatorioBusiness.SelectMetaClientes,
        /// using the same envelope flow as the rest of the class.
        /// </summary>
        public System.IO.Stream SelectMetaClientes(int IdUsuario)
        {
            Retorno<IDictionary<string, Object>> retornoDTO = new Retorno<IDictionary<string, Object>>();

            try
            {
                Retorno<List<QualeMex.Relatorios.SelectMetaClientesDTO>> Retorno = new RelatorioBusiness().SelectMetaClientes(IdUsuario);

                if (Retorno.Sucesso)
                {
                    retornoDTO.Data = ConverterDTO.ToDtoApp<List<QualeMex.Relatorios.SelectMetaClientesDTO>>(Retorno.Data);
                }
                else
                {
                    retornoDTO.Sucesso = Retorno.Sucesso;
                    retornoDTO.Mensagem = Retorno.Mensagem;
                }
            }
            catch (Exception)
            {
                // Shares the generic report failure text, so only the endpoint called tells the
                // client which report failed.
                retornoDTO.Sucesso = false;
                retornoDTO.Mensagem = "Ocorreu um erro ao carregar o relatório!";
            }

            return RetornoJsonApp.RetornoJson(retornoDTO);
        }
    }
}
