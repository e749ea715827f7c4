using ZenraVel.Retornos;
using MibeTec.Pedidos;
using MibeTec.Roteirizacao;
using MibeTec.Versao;
using ZenraVel;
using System;
using System.IO;
using MibeTec.Erros;
using MibeTec.Quiz;
using MibeTec.PontoEletronico;
using MibeTec.Areas;
using System.Collections.Generic;
using MibeTec.Global;
using MibeTec.Incentivo;
using MibeTec.Produtos;
using MibeTec.Treinamento;
using QualeMex.Pedidos;
using QualeMex.Roteirizacao;
using QualeMex.Global;
using QualeMex.Incentivo;
using QualeMex.Areas;
using QualeMex.PontoEletronico;
using QualeMex.QuizInterativo;
using QualeMex.Treinamento;
using QualeMex.Versao;

namespace BririRex.App.Resposta
{
    public partial class ServiceAppResposta : IServiceAppResposta
    {
        #region Ponto Eletronico

        /// <summary>
        /// Responsável por retornar uma lista de ApontamentoSubordinadosDetalheDTO
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <param name="Mes">string com o mes</param>
        /// <param name="Ano">string com o ano</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectApontamentoSubordinadosDetalhe(int IdUsuario, string Mes, string Ano)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            // The try block catches any exception, whether it is thrown by the business layer or
            // by the conversion. The app then receives a normal JSON body with Sucesso false
            // instead of a WCF fault, so the caller must always inspect Sucesso.
            try
            {
                // Mes and Ano arrive as strings and are passed on unchecked. Any parsing or range
                // check on them happens in DeslocamentoBusiness, not here.
                Retorno<List<ApontamentoSubordinadosDetalheDTO>> Listar = new DeslocamentoBusiness().SelectApontamentoSubordinadosDetalhe(IdUsuario, Mes, Ano);
                if (Listar.Sucesso)
                {
                    // Sucesso is never assigned on this path, so a successful response carries
                    // whatever value Retorno starts with. ToDtoApp reshapes the list into the
                    // dictionary type that Retorno.Data expects.
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    // On a business failure, the flag and message are copied through unchanged.
                    // The app therefore sees the business layer's own text, and Data is left
                    // unset.
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged against the calling user, so the error entry can be
                // traced back to who made the request.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os apontamentos detalhe!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de ApontamentoSubordinadosDTO
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <param name="Mes">string com o mes</param>
        /// <param name="Ano">string com o ano</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectApontamentoSubordinadosDemanda(int IdUsuario, string Mes, string Ano, int RegistroInicio, int RegistroFim)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            // This follows the same pattern as the detail query. Any exception is turned into a
            // JSON failure response.
            try
            {
                // RegistroInicio and RegistroFim select the slice of records to return and are
                // forwarded as received. caminhoImagem is a member defined elsewhere in this
                // partial class and is handed down with the query.
                Retorno<List<ApontamentoSubordinadosDTO>> Listar = new DeslocamentoBusiness().SelectApontamentoSubordinadosDemanda(IdUsuario, Mes, Ano, RegistroInicio, RegistroFim, caminhoImagem);
                if (Listar.Sucesso)
                {
                    // On success, the list is converted into the dictionary form that is
                    // serialized to the app.
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    // A failure reported by the business layer is passed on as is, without being
                    // logged here.
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the user id before the generic message replaces the
                // details.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os apontamentos demanda!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Venda Rapida

        /// <summary>
        /// Responsável por retornar uma lista de valor
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectValor(int IdUsuario, string Data)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Data is a string that goes straight to ValorBusiness. Any interpretation of its
                // format happens there.
                Retorno<List<ValorDTO>> Listar = new ValorBusiness().SelectValor(IdUsuario, Data);
                if (Listar.Sucesso)
                {
                    // Success path: the values are converted for the app.
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    // The business layer's failure flag and message are relayed unchanged.
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Logged under the requesting user, then the app receives only the generic text
                // below.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os valores!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Treinamento

        /// <summary>
        /// Responsável por retornar uma lista de MidiaDTO
        /// </summary>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectMidia(int IdEmpresa, int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // caminhoArquivo is a member defined elsewhere in this partial class and is passed
                // so the media entries can be built with it. SelectMidiaApp and SelectNoticia pass
                // the same member.
                Retorno<List<MidiaDTO>> Listar = new TreinamentoBusiness().SelectMidia(IdEmpresa, IdUsuario, caminhoArquivo);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as mídias!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Returns the media list through TreinamentoBusiness.SelectMidiaApp. Its wrapping, logging
        /// and error message are identical to SelectMidia, so the two endpoints differ only in
        /// which business method they call.
        /// </summary>
        public Stream SelectMidiaApp(int IdEmpresa, int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Same file path member as SelectMidia.
                Retorno<List<MidiaDTO>> Listar = new TreinamentoBusiness().SelectMidiaApp(IdEmpresa, IdUsuario, caminhoArquivo);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Both media endpoints log and report failures the same way, so the message alone
                // does not tell them apart. The stack trace in the log does.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as mídias!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsavel por retornar uma lista de tab midias
        /// </summary>
        /// <param name="IdUsuario">Int com o idUsuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectTabsMidia(int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Only the user id is needed to list the tabs.
                Retorno<List<TabsMidiaDTO>> Listar = new TreinamentoBusiness().SelectTabsMidia(IdUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under the user id.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as tabs mídias!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de TipoTabMidiaDTO
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectTipoTabMidia(int IdUsuario, int IdEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The user id comes first and the company id second, and the business call keeps
                // that same order.
                Retorno<List<TipoTabMidiaDTO>> Listar = new TreinamentoBusiness().SelectTipoTabMidia(IdUsuario, IdEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                // This reuses the tabs message from SelectTabsMidia, so the app shows the same
                // text for either failure.
                Retorno.Mensagem = "Ocorreu um erro ao carregar as tabs mídias!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Noticias

        /// <summary>
        /// Responsável por retornar uma lista de NoticiaDTO
        /// </summary>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <param name="IdUsuario">Int com o id da usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectNoticia(int IdEmpresa, int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // News items are built with caminhoArquivo, the same member the media endpoints
                // use.
                Retorno<List<NoticiaDTO>> Listar = new NoticiaBusiness().SelectNoticia(IdEmpresa, IdUsuario, caminhoArquivo);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Logged against the user, even though the query is also scoped by company.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as notícias!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Quiz

        /// <summary>
        /// Responsável por retornar o TemaDTO do quiz interativo
        /// </summary>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <param name="IdUsuario">Int com o id da usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectQuizInterativoApp(int IdEmpresa, int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The result is a single TemaDTO rather than a list. caminhoQuizInterativo is a
                // member defined elsewhere in this partial class.
                Retorno<TemaDTO> Listar = new QuizInterativoBusiness().SelectQuizInterativoApp(IdEmpresa, IdUsuario, caminhoQuizInterativo);
                if (Listar.Sucesso)
                {
                    // ToDtoApp is used for a single object here as well as for lists, so Data
                    // always reaches the app in dictionary form.
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o quiz!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Ranking

        /// <summary>
        /// Responsável por retornar uma lista de pontuação do usuário
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectPontuacaoUsuario(int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Scores are looked up by user only.
                Retorno<List<PontuacaoUsuarioDTO>> Listar = new PontuacaoGameBusiness().SelectPontuacaoUsuario(IdUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar a pontuação do usuário!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar lista de rank
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectRankApp(int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Returns one RankAppDTO, not a list.
                Retorno<RankAppDTO> Listar = new PontuacaoGameBusiness().SelectRankApp(IdUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os ranks!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Metodo

        /// <summary>
        /// Responsável por retornar uma lista de metodos
        /// </summary>
        /// <param name="idUsuario">Int com o id do usuário</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectMetodo(int idUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // Methods are looked up by user only.
                Retorno<List<MetodoDTO>> Listar = new MetodoBusiness().SelectMetodo(idUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os métodos!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Returns the method structure through MetodoBusiness.SelectMetodoEstrutura. Its wrapping
        /// matches SelectMetodo, including the same failure message, so a log entry's stack trace
        /// is what distinguishes the two.
        /// </summary>
        public Stream SelectMetodoEstrutura(int idUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // The result is typed as a list of MetodoDTO, the same type SelectMetodo returns.
                Retorno<List<MetodoDTO>> Listar = new MetodoBusiness().SelectMetodoEstrutura(idUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os métodos!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Pedido

        /// <summary>
        /// Responsável por retorna todos os pedidos
        /// </summary>
        /// <param name="idUsuario">int com o id do usuario</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectPedido(int idUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {

                // All orders for the given user.
                Retorno<List<PedidoDTO>> Listar = new PedidoBusiness().SelectPedido(idUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os pedidos!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retorna a lista de SugestaoPedidoDTO
        /// </summary>
        /// <param name="IdEmpresa">int com o id da empresa</param>
        /// <param name="IdUsuario">int com o id do usuário</param>
        /// <param name="IdCliente">int com o id de cliente</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectSugestaoPedido(int IdEmpresa, int IdUsuario, int IdCliente)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The suggestion is scoped by company, user and client together.
                Retorno<List<SugestaoPedidoDTO>> Listar = new PedidoBusiness().SelectSugestaoPedido(IdEmpresa, IdUsuario, IdCliente);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar a sugestão de pedido!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de ExtratoFinanceiroDTO
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuário</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectExtratoFinanceiro(int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The financial statement is requested by user only.
                Retorno<List<ExtratoFinanceiroDTO>> Listar = new PedidoBusiness().SelectExtratoFinanceiro(IdUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar o extrato financeiro!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de StatusPedidoDTO
        /// </summary>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectStatusPedido(int IdEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // This endpoint takes only a company id, so no user is available for the error
                // log.
                Retorno<List<StatusPedidoDTO>> Listar = new PedidoBusiness().SelectStatusPedido(IdEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // IncluirErro is called with null for the user. The company id is appended to the
                // message so the entry can still be tied to a request.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " IdEmpresa: " + IdEmpresa);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os status de pedido !";
            }
            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de impostos
        /// </summary>
        /// <param name="IdUsuario">Int com o id do usuario</param>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectImposto(int IdUsuario, int IdEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Taxes take the user id first and the company id second.
                Retorno<List<ImpostoDTO>> Listar = new PedidoBusiness().SelectImposto(IdUsuario, IdEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os impostos!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retornar uma lista de DescontoDTO
        /// </summary>
        /// <param name="IdEmpresa">Id da empresa</param>
        /// <returns>Retorno dos descontos</returns>
        public Stream SelectDesconto(int IdEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Discounts are scoped by company only.
                Retorno<List<DescontoDTO>> Listar = new PedidoBusiness().SelectDesconto(IdEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // As with the order statuses, no user id exists here, so the company id is written
                // into the logged message instead.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " IdEmpresa: " + IdEmpresa);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar os descontos!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retorna a lista de TabsPedidoDTO
        /// </summary>
        /// <param name="IdUsuario">Int com o Id do usuário</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectTabsPedido(int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Order tabs are requested by user.
                Retorno<List<TabsPedidoDTO>> Listar = new PedidoBusiness().SelectTabsPedido(IdUsuario);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as tabs pedido!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retorna a lista de condições de pagamento
        /// </summary>
        /// <param name="IdEmpresa">Int com o id da empresa</param>
        /// <returns>Retorno Json</returns>
        public Stream SelectCondicaoPagamento(int IdEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Payment terms depend only on the company.
                Retorno<List<CondicaoPagamentoDTO>> Listar = new PedidoBusiness().SelectCondicaoPagamento(IdEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Null user and company id in the message, which is the same scheme as the other
                // company-only endpoints. The " - " separator differs slightly from the others.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + IdEmpresa);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar as condições de pagamento!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Produto

        /// <summary>
        /// Responsavel por retorna a lista de produtos por empresa e por usuario
        /// </summary>
        /// <param name="IdEmpresa">int com o id da empresa</param>
        /// <param name="IdUsuario">int com o id do usuario</param>
        public Stream SelectProdutoPrecoCliente(int IdEmpresa, int IdUsuario)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Prices are scoped by company and user.
                Retorno<List<ProdutoPrecoClienteDTO>> Listar = new ProdutoBusiness().SelectProdutoPrecoCliente(IdEmpresa, IdUsuario);

                // This is the same success and failure split as the other endpoints.
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception)
            {
                // This catch does not call ErroBusiness, so nothing is written to the error log
                // for this endpoint. The app only receives the generic message below.
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        /// <summary>
        /// Responsável por retorna a lista de RetornoBonusVendasDTO de acordo com a empresa
        /// </summary>
        /// <param name="IdEmpresa">int com o id da empresa</param>
        /// <param name="IdUsuario">int com o id do usuário</param>
        /// <returns>Retorno de RetornoBonusVendasDTO</returns>
        public Stream SelectBonusVendas(int IdEmpresa, int IdUsuario, int Mes, int Ano)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // Here Mes and Ano are ints, unlike the string pair in the time record endpoints.
                // They are forwarded without any range check.
                Retorno<List<RetornoBonusVendasDTO>> Listar = new BonusVendasBusiness().SelectBonusVendas(IdEmpresa, IdUsuario, Mes, Ano);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Logged under the user, although the query also carries company, month and year.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carreggar bonus vendas!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }



        #endregion

        #region Versao

        /// <summary>
        /// Responsável por retornar versao do aplicativo
        /// </summary>
        public Stream SelectVersaoAplicativo(int idEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The app version is looked up by company only, so a failure cannot be attributed
                // to a user.
                Retorno<VersaoAppDTO> Listar = new VersaoAppBusiness().SelectVersaoAplicativo(idEmpresa);
                if (Listar.Sucesso)
                {
                    Retorno.Data = ConverterDTO.ToDtoApp(Listar.Data);
                }
                else
                {
                    Retorno.Sucesso = Listar.Sucesso;
                    Retorno.Mensagem = Listar.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Null user id, with the company id added to the logged message for tracing.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa: " + idEmpresa);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar a versão do aplicativo!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion

        #region Roteirizacao

        /// <summary>
        /// Responsável por retorna a lista de rotas do usuário
        /// </summary>
        /// <param name="idUsuario">Int com o id usuário</param>
        /// <param name="idEmpresa">Int com o id da empresa</param>
        /// <returns>Retorno json</returns>
        public Stream SelectRotasUsuario(int idUsuario, int idEmpresa)
        {
            //Cria o retorno
            Retorno<IDictionary<string, object>> Retorno = new Retorno<IDictionary<string, object>>();

            try
            {
                // The local is named retorno and differs from the outer Retorno only by case.
                // Mixing them up would compile, but it would send the wrong object back to the
                // app.
                Retorno<List<RotaDTO>> retorno = new RoteirizacaoBusiness().SelectRotasUsuario(idUsuario, idEmpresa);
                if (retorno.Sucesso)
                {
                    // Converts the route list for the app. Only the outer Retorno is serialized.
                    Retorno.Data = ConverterDTO.ToDtoApp(retorno.Data);
                }
                else
                {
                    // The inner result's flag and message are copied onto the outer Retorno, which
                    // is the object actually returned.
                    Retorno.Sucesso = retorno.Sucesso;
                    Retorno.Mensagem = retorno.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // Route failures are logged under the user id.
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = "Ocorreu um erro ao carregar Rotas!";
            }

            //Retorna o Json
            return RetornoJsonApp.RetornoJson(Retorno);
        }

        #endregion
    }
}
