/*
 * Exposes read-only endpoints to the mobile app. Each one forwards its parameters to one business
 * class, wraps the outcome in a Retorno<IDictionary<string, object>>, and returns it serialized as
 * a Stream through RetornoJsonApp.RetornoJson. Every method takes the same path: build an empty
 * Retorno, call the business query, then copy the converted Data on success or the Sucesso flag
 * and Mensagem on failure. On any exception the result is replaced by a fixed Portuguese message.
 * Most catch blocks first record the exception with ErroBusiness.IncluirErro under a user or
 * company id, while methods that receive no such id only set the message. No state is shared
 * between calls except the image and file path fields that the partial class passes to some
 * queries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MibeTec.Erros;
using MibeTec.Estoque;
using MibeTec.Game;
using MibeTec.Global;
using MibeTec.Leads;
using MibeTec.PainelEquipe;
using MibeTec.Relatorios;
using MibeTec.Roteirizacao;
using ZenraVel.Retornos;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        #region Dashboard Atendimento

        /// <summary>
        /// Forwards the company, user and date range unchanged to RelatorioBusiness. Nothing here
        /// checks that DataInicio comes before DataTermino, so any ordering rule belongs to the
        /// business layer.
        /// </summary>
        public Stream SelectUsuarioClienteAgendaEfetividade(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // Built before the try so that the catch block and the final return always have an
            // object to fill. On the success path only Data is assigned, so Sucesso and Mensagem
            // keep whatever values the Retorno constructor gives them.
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // A new business instance is created for each request, so nothing carries over
                // between calls.
                var parConsulta = new RelatorioBusiness().SelectUsuarioClienteAgendaEfetividade(IdEmpresa, IdUsuario, DataInicio, DataTermino);

                if (parConsulta.Sucesso)
                {
                    // The result of ToDtoApp is stored in Data, which is typed IDictionary<string,
                    // object>, so the conversion has to yield that shape for the JSON writer.
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    // A failure from the business layer is passed through unchanged: its Sucesso
                    // flag and its own message reach the app, and Data is left unset.
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The exception is stored with the caller's user id, its stack trace and its
                // message. If IncluirErro itself throws, that exception leaves this method and no
                // JSON stream is returned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                // The app sees only this generic text; the exception detail stays in the error
                // record.
                Retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            // Serialization sits outside the try, so an exception raised while writing the JSON is
            // not caught here and reaches the service host.
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Same flow as SelectUsuarioClienteAgendaEfetividade, but it queries
        /// RelatorioBusiness.SelectAprovarAgendaJustificativa with the same four arguments.
        /// </summary>
        public Stream SelectAprovarAgendaJustificativa(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new RelatorioBusiness().SelectAprovarAgendaJustificativa(IdEmpresa, IdUsuario, DataInicio, DataTermino);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }
        #endregion

        #region Ajuda no APP

        /// <summary>
        /// Only the user id is available, and it serves both as the query key and as the id logged
        /// on failure.
        /// </summary>
        public Stream SelectDuvidasFrequentes(int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new DuvidasFrequentesBusiness().SelectDuvidasFrequentes(IdUsuario);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as dúvidas frequentes!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// This method copies Data whenever Sucesso is set, so how an empty list of chamados is
        /// reported is decided inside ChamadoBusiness.
        /// </summary>
        public Stream SelectChamados(int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new ChamadoBusiness().SelectChamados(IdUsuario);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os chamados!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Receives only a chamado id, so there is no user id to log a failure against.
        /// </summary>
        public Stream SelectChamadoHistorico(int IdChamado)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new ChamadoHistoricoBusiness().SelectChamadoHistorico(IdChamado);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is discarded without a call to ErroBusiness, so failures here
                // leave no error record; only Sucesso and the message are set.
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os chamados!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Passes the class field caminhoImagemChamado along with the chamado id, so the business
        /// layer receives the base path for attachment locations.
        /// </summary>
        public Stream SelectChamadoAnexo(int IdChamado)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new ChamadoAnexoBusiness().SelectChamadoAnexo(IdChamado, caminhoImagemChamado);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in SelectChamadoHistorico, the exception is dropped without being logged; the
                // message text is the same one used for the chamado list.
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os chamados!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Agenda

        /// <summary>
        /// Data arrives as a string and is handed on without parsing, so its format is whatever
        /// AgendaBusiness.SelectAgenda expects.
        /// </summary>
        public Stream SelectAgenda(int IdUsuario, string Data)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new AgendaBusiness().SelectAgenda(IdUsuario, Data);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar a agenda!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Takes only the user id and returns the data from AgendaBusiness.SelectDiasAgendaUsuario
        /// in the usual envelope.
        /// </summary>
        public Stream SelectDiasAgendaUsuario(int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new AgendaBusiness().SelectDiasAgendaUsuario(IdUsuario);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os dias de agenda do usuário!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Estoque

        /// <summary>
        /// Passes the class field caminhoImagemProduto next to the company id, giving the business
        /// layer the base path for product images.
        /// </summary>
        public Stream SelectEstoque(int idEmpresa)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new EstoqueBusiness().SelectEstoque(idEmpresa, caminhoImagemProduto);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The company id fills the first argument of IncluirErro here, because this method
                // receives no user id.
                new ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar estoque!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Forwards both ids unchanged to LogisticaBusiness.SelectHistoricoLogistica.
        /// </summary>
        public Stream SelectHistoricoLogistica(int idEmpresa, int idUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LogisticaBusiness().SelectHistoricoLogistica(idEmpresa, idUsuario);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Although idUsuario is available, the error is recorded under idEmpresa, the same
                // as in SelectEstoque.
                new ErroBusiness().IncluirErro(idEmpresa, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar historico logistica!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Roteiro

        /// <summary>
        /// Takes no parameters, so the route comes entirely from
        /// RoteirizacaoBusiness.SelectMelhorRota. The local is named consulta but plays the same
        /// role as parConsulta in the other methods.
        /// </summary>
        public Stream SelectMelhorRotaAPI()
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var consulta = new RoteirizacaoBusiness().SelectMelhorRota();

                if (consulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(consulta.Data);
                }
                else
                {
                    Retorno.Sucesso = consulta.Sucesso;
                    Retorno.Mensagem = consulta.Mensagem;
                }
            }
            catch (Exception)
            {
                // No id is available to log against, so the exception is swallowed and only the
                // fixed message reaches the app.
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Erro ao retornar Roteiro";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Atendimento

        /// <summary>
        /// Busca is forwarded untouched along with the form id. No trimming or empty-string check
        /// happens here, so a null or blank search reaches AtendimentoBusiness as given.
        /// </summary>
        public Stream SelectBuscaAtendimentoApp(int IdEmpresa, int IdUsuario, int IdFormulario, string Busca)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new AtendimentoBusiness().SelectBuscaAtendimentoApp(IdEmpresa, IdUsuario, IdFormulario, Busca);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao buscar o atendimento!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Painel Equipe

        /// <summary>
        /// Data is again a string passed straight to PainelEquipeBusiness, together with the
        /// company and user ids.
        /// </summary>
        public Stream SelectPainelEquipeApp(int IdEmpresa, int IdUsuario, string Data)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PainelEquipeBusiness().SelectPainelEquipeApp(IdEmpresa, IdUsuario, Data);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o painel equipe!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// RegistroInicio and RegistroFim are forwarded without validation. A window such as 1 to
        /// 20 reaches PainelEquipeBusiness as given, and an inverted pair is not rejected here.
        /// IdFilial and FlagCheckin are also passed through as plain ints.
        /// </summary>
        public Stream SelectPainelEquipePrincipalAppDemanda(int IdEmpresa, int IdUsuario, string Data, int RegistroInicio, int RegistroFim, int IdFilial, int FlagCheckin)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PainelEquipeBusiness().SelectPainelEquipePrincipalAppDemanda(IdEmpresa, IdUsuario, Data, RegistroInicio, RegistroFim, IdFilial, FlagCheckin);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o painel equipe!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Search variant of the demand panel: CampoBusca and IdFilial take the place of the record
        /// range and check-in flag. All four panel endpoints share the same failure message.
        /// </summary>
        public Stream SelectPainelEquipePrincipalAppDemandaBusca(int IdEmpresa, int IdUsuario, string Data, string CampoBusca, int IdFilial)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PainelEquipeBusiness().SelectPainelEquipePrincipalAppDemandaBusca(IdEmpresa, IdUsuario, Data, CampoBusca, IdFilial);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o painel equipe!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Returns the detail panel for one user and date string, keyed by company as well.
        /// </summary>
        public Stream SelectPainelEquipeDetalhe(int IdEmpresa, int IdUsuario, string Data)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The business method takes the user id first and the company id second, the
                // reverse of this method's parameter order. This swap must be kept in step if
                // either signature changes.
                var parConsulta = new PainelEquipeBusiness().SelectPainelEquipeDetalhe(IdUsuario, IdEmpresa, Data);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o painel equipe!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Game

        /// <summary>
        /// Passes the class field caminhoImagem along with the ranking type, so the business layer
        /// has the base path for images in ranking entries.
        /// </summary>
        public Stream SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PontuacaoBusiness().SelectRanking(IdEmpresa, IdUsuario, IdTipoRanking, caminhoImagem);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar ranking!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Uses the same image base path as SelectRanking, but without a ranking type.
        /// </summary>
        public Stream SelectPerfilRanking(int IdEmpresa, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PontuacaoBusiness().SelectPerfilRanking(IdEmpresa, IdUsuario, caminhoImagem);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar perfil ranking!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Unlike the methods around it, this one branches on Data first and on Sucesso second,
        /// which gives three possible outcomes.
        /// </summary>
        public Stream SelectDetalheRanking(int IdEmpresa, int IdUsuario, int IdTipoDetalheRanking)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PontuacaoBusiness().SelectDetalheRanking(IdEmpresa, IdUsuario, IdTipoDetalheRanking);

                // When Data is present and Sucesso is true, the converted data is returned. When
                // Data is present and Sucesso is false, the business message is replaced by a
                // fixed one.
                if (parConsulta.Data != null)
                {
                    if (parConsulta.Sucesso)
                    {
                        Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                    }
                    else
                    {
                        Retorno.Sucesso = false;
                        // Example: Data holds a result but Sucesso is false, so the app receives
                        // Sucesso false and "Nenhum indicador encontrado!" instead of the business
                        // message.
                        Retorno.Mensagem = "Nenhum indicador encontrado!";
                    }
                }
                else
                {
                    // When Data is null, the business flag and message are copied even if Sucesso
                    // is true, so the app can receive Sucesso true with no Data.
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar ranking!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Standard flow against PontuacaoBusiness.SelectNivelGame, keyed by company and user.
        /// </summary>
        public Stream SelectNivelGame(int IdEmpresa, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new PontuacaoBusiness().SelectNivelGame(IdEmpresa, IdUsuario);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os níveis!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Lead

        /// <summary>
        /// Calls the app-specific SelectLeadApp and passes the class field caminhoIcones as the
        /// base for icon locations.
        /// </summary>
        public Stream SelectLead(int IdEmpresa, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LeadBusiness().SelectLeadApp(IdEmpresa, IdUsuario, caminhoIcones);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os leads!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// IdUsuario plays no part in the query and is used only to log a failure. The lead id and
        /// the class field caminhoArquivo drive the lookup.
        /// </summary>
        public Stream SelectLeadArquivo(int IdLead, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LeadBusiness().SelectLeadArquivo(IdLead, caminhoArquivo);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os arquivos!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Here too IdUsuario only serves the error log; the interest list is keyed by the lead id
        /// alone.
        /// </summary>
        public Stream SelectLeadProdutoInteresse(int IdLead, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LeadBusiness().SelectLeadProdutoInteresse(IdLead);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os interesses!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// IdEmpresa and Busca define the product search; IdUsuario is kept only for IncluirErro,
        /// and Busca is not checked for null or blank here.
        /// </summary>
        public Stream SelectProdutoLead(int IdEmpresa, int IdUsuario, string Busca)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LeadBusiness().SelectProdutoLead(IdEmpresa, Busca);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os produtos!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Shares caminhoArquivo with SelectLeadArquivo but looks up files by product-lead id; the
        /// user id is again used only to log a failure.
        /// </summary>
        public Stream SelectProdutoLeadArquivo(int IdProdutoLead, int IdUsuario)
        {
            var Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                var parConsulta = new LeadBusiness().SelectProdutoLeadArquivo(IdProdutoLead, caminhoArquivo);

                if (parConsulta.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(parConsulta.Data);
                }
                else
                {
                    Retorno.Sucesso = parConsulta.Sucesso;
                    Retorno.Mensagem = parConsulta.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os arquivos!";
            }

            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion
    }
}
