/*
 * Runs report and history queries by wrapping one repository call per method in a Retorno result,
 * so callers check Sucesso instead of catching exceptions. Each method builds a new Retorno,
 * assigns whatever _relatorioRepositorio returns to Data, and returns that Retorno. Data goes one
 * way: from the caller's ids, id arrays and dates, through the repository, and back to the caller
 * unchanged. On an exception, every method but SelectPainelPontoSetor records it through a new
 * ErroBusiness instance, then sets Sucesso to false and a fixed Portuguese Mensagem, and returns
 * normally. The methods share only the repository field, keep no state between calls and need no
 * order of calls.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.MeusResultados;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;

namespace MibeTec.Relatorios
{
  public partial class RelatorioBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Returns a list of DataSet objects rather than one DataSet, and the list is passed back
        /// without its items being counted or checked. The int[] filters and both dates go through
        /// unchanged, so a null or empty array, or an end date before the start date, is left for
        /// the repository to handle.
        /// </summary>
        public Retorno<List<DataSet>> SelectRelatorioAnaliticoExecucaoMultipla(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // The Retorno is created before the try block so it exists on both paths and is always
            // the value returned.
            Retorno<List<DataSet>> retorno = new Retorno<List<DataSet>>();

            try
            {
                // Data is assigned only after the repository call returns; if the call throws,
                // Data keeps whatever the Retorno constructor gave it. On success, Sucesso and
                // Mensagem are not touched here, so their values also come from that constructor.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoExecucaoMultipla(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                // The error is recorded against IdUsuario, with stack trace and message, before
                // the result is marked failed. If IncluirErro itself throws, that exception leaves
                // the method and Sucesso is never set to false.
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                // The exception is not rethrown. Callers learn of the failure only from Sucesso
                // being false and this fixed text, which carries none of the exception's detail.
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow and the same eight parameters in the same order as the method above, but the
        /// repository yields a single DataSet.
        /// </summary>
        public Retorno<DataSet> SelectCoachingSinteticoUsuarioSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectCoachingSinteticoUsuarioSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Price survey report. Its failure text is the same, word for word, as in
        /// SelectRelatorioPesquisaPrecoExportar, so Mensagem alone does not tell which of the two
        /// failed; only the logged stack trace does.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioPesquisaPreco(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Preço Moda!";
            }

            return retorno;
        }

        /// <summary>
        /// Export variant of the price survey query. It takes the same filters in the same order
        /// and calls the matching repository method, leaving any difference in the rows to that
        /// method.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaPrecoExportar(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioPesquisaPrecoExportar(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Preço Moda!";
            }

            return retorno;
        }

        /// <summary>
        /// Consolidated effectiveness report. It and the CheckIn variant below share parameters,
        /// flow and failure text, and differ only in the repository method they call.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioConsolidadoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioConsolidadoEfetividade(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Check-in variant, passing the same eight arguments in the same positions as the method
        /// above.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioConsolidadoEfetividadeCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioConsolidadoEfetividadeCheckIn(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// This method takes IdUsuario before IdEmpresa, while most report methods take IdEmpresa
        /// first. Both are int, so swapping them at a call site still compiles and quietly queries
        /// the wrong scope. The same order applies to the two Sydezo methods that follow.
        /// </summary>
        public Retorno<DataSet> SelectDashBoardSydezoApp(int IdUsuario, int IdEmpresa, Boolean Promotor, Boolean Vendedor, Boolean Gerente, Boolean Diretor)
        {
            // The four Boolean flags are passed on in the order Promotor, Vendedor, Gerente,
            // Diretor. Nothing checks that only one is set, so any combination, including all
            // false, reaches the repository.
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectDashBoardSydezoApp(IdUsuario, IdEmpresa, Promotor, Vendedor, Gerente, Diretor);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns typed DashSydezoUsuarioDTO rows instead of a DataSet, with the same failure text
        /// as the DataSet dashboard method above.
        /// </summary>
        public Retorno<List<DashSydezoUsuarioDTO>> SelectUsuarioDashBoardSydezoApp(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<DashSydezoUsuarioDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectUsuarioDashBoardSydezoApp(IdUsuario, IdEmpresa);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }


        /// <summary>
        /// This method has the same IdUsuario, IdEmpresa order and the same failure handling as
        /// SelectDashBoardSydezoApp.
        /// </summary>
        public Retorno<List<TotalPremiacaoSydezoDTO>> SelectTotalPremiacaoSydezo(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<TotalPremiacaoSydezoDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectTotalPremiacaoSydezo(IdUsuario, IdEmpresa);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Analytic coaching evaluation report with thirteen parameters, where ten int[] filters
        /// sit between the two ids and the two dates. Because all ten share one type, the compiler
        /// cannot catch two arrays given in each other's positions; each is forwarded in exactly
        /// the position it arrived.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoCoachingAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoCoachingAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Coaching Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Point-of-sale coaching report. It takes the same filters as the analytic one minus
        /// IdFormulario, so twelve arguments go to the repository.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoCoachingPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoCoachingPDV(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Coaching PDV!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes only IdEmpresa and IdUsuario, in that order, and returns one
        /// RelatorioUltimosCoachingsDTO object rather than a list or DataSet.
        /// </summary>
        public Retorno<RelatorioUltimosCoachingsDTO> SelectAvaliacaoCoachingPerformance(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<RelatorioUltimosCoachingsDTO>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoCoachingPerformance(IdEmpresa, IdUsuario);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Performance!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario is the only input: it is both the query argument and the user recorded if the
        /// call fails.
        /// </summary>
        public Retorno<List<HistoricoCoachingDTO>> SelectHistoricoUltimosCoaching(int IdUsuario)
        {
            var retorno = new Retorno<List<HistoricoCoachingDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectHistoricoUltimosCoaching(IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar histórico coaching!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single IdCliente and returns HistoricoClienteDTO rows from the repository
        /// unchanged.
        /// </summary>
        public Retorno<List<HistoricoClienteDTO>> SelectHistoricoCliente(int IdCliente)
        {
            var retorno = new Retorno<List<HistoricoClienteDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectHistoricoCliente(IdCliente);
            }
            catch (Exception e)
            {
                // IncluirErro receives IdCliente in the position where the other methods pass a
                // user id. The failure text is the same as in SelectHistoricoUltimosCoaching, so
                // Mensagem does not tell the two apart.
                new ErroBusiness().IncluirErro(IdCliente, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar histórico coaching!";
            }

            return retorno;
        }

        /// <summary>
        /// Analytic report for the Diz Ai evaluations. Its thirteen parameters match
        /// SelectAvaliacaoCoachingAnalitico in type and order, so the two can be swapped at a call
        /// site without a compile error.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoDizAiAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoDizAiAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Diz Ai Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// The parameter order differs from the other filtered reports: the two dates come first,
        /// then IdUsuario before IdEmpresa, then eleven id arrays, IdTipoIndicador and the
        /// caminhoImagem string. caminhoImagem is forwarded unchanged, with no check of its
        /// contents.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensDizAi(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            var retorno = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectGaleriaImagensDizAi(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Erro ao retornar Imagens!";
            }

            return retorno;
        }


        /// <summary>
        /// ProximoRegistro is forwarded as received with no range check, so zero or negative values
        /// reach the repository as they are. SelectMinhaLinhaTempo and SelectLinhaTempoSubordinados
        /// below take the same two parameters.
        /// </summary>
        public Retorno<List<MinhasContribuicoesDTO>> SelectMinhasContribuicoes(int IdUsuario, int ProximoRegistro)
        {
            var retorno = new Retorno<List<MinhasContribuicoesDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectMinhasContribuicoes(IdUsuario,ProximoRegistro);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao carregar as minhas contribuições!";
            }

            return retorno;
        }

        /// <summary>
        /// Same two-parameter shape as the method above, but returns MinhaLinhaTempoDTO rows and
        /// has its own failure text.
        /// </summary>
        public Retorno<List<MinhaLinhaTempoDTO>> SelectMinhaLinhaTempo(int IdUsuario, int ProximoRegistro)
        {
            var retorno = new Retorno<List<MinhaLinhaTempoDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectMinhaLinhaTempo(IdUsuario, ProximoRegistro);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao carregar minha linha do tempo!";
            }

            return retorno;
        }

        /// <summary>
        /// Same shape again. IdUsuario is the query argument and also the user logged on failure.
        /// </summary>
        public Retorno<List<LinhaTempoSubordinadosDTO>> SelectLinhaTempoSubordinados(int IdUsuario, int ProximoRegistro)
        {
            var retorno = new Retorno<List<LinhaTempoSubordinadosDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectLinhaTempoSubordinados(IdUsuario, ProximoRegistro);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao carregar linha do tempo dos subordinados!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes IdEmpresa before IdUsuario and passes them on in that order. Only IdUsuario is
        /// used when logging an error.
        /// </summary>
        public Retorno<List<HistoricoAvaliacaoDTO>> SelectHistoricoAvaliacao(int IdEmpresa, int IdUsuario)
        {
            var retorno = new Retorno<List<HistoricoAvaliacaoDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectHistoricoAvaliacao(IdEmpresa, IdUsuario);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao carregar o histórico de avaliação!";
            }

            return retorno;
        }

        /// <summary>
        /// idTipoAvaliacao is forwarded unchanged. idUsuario is both the first query argument and
        /// the user logged on failure.
        /// </summary>
        public Retorno<List<CoachingMensalDTO>> SelectSelectCoachingMensal(int idUsuario, int idTipoAvaliacao)
        {
            var retorno = new Retorno<List<CoachingMensalDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectSelectCoachingMensal(idUsuario, idTipoAvaliacao);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(idUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "Ocorreu um erro ao carregar o coaching mensal!";
            }

            return retorno;
        }

        /// <summary>
        /// Customers-without-order report, using the twelve-parameter filter set also seen in
        /// SelectAvaliacaoCoachingPDV and SelectAtendimentoSintetico.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioClientesSemPedido(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioClientesSemPedido(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Clientes sem Pedido!";
            }

            return retorno;
        }

  

        /// <summary>
        /// Only IdEmpresa filters this report; there is no user, hierarchy or date argument.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPerformance(int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioPerformance(IdEmpresa);
            }
            catch (Exception Ex)
            {
                // No user id is in scope, so null is passed as the user and the company id is
                // appended to the message instead. For IdEmpresa 12 and an exception message
                // "Timeout", the recorded text is "Timeout - IdEmpresa: 12".
                new ErroBusiness().IncluirErro(null, Ex.StackTrace, Ex.Message + " - IdEmpresa: " + IdEmpresa);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Synthetic service report with the same filter set as SelectRelatorioClientesSemPedido.
        /// The Questionario, CriterioAcao and Cadastro methods below reuse its failure text, so
        /// Mensagem alone does not identify which of the four failed.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSintetico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAtendimentoSintetico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Atendimento Sintetico!";
            }

            return retorno;
        }

        /// <summary>
        /// Parameters arrive as IdAtendimento, IdUsuario, IdEmpresa, but the repository receives
        /// only IdAtendimento and IdEmpresa. IdUsuario is used only for the error log.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoQuestionario(int IdAtendimento, int IdUsuario, int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAtendimentoSinteticoQuestionario(IdAtendimento, IdEmpresa);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Atendimento Sintetico!";
            }

            return retorno;
        }

        /// <summary>
        /// Same three-int signature as the method above. Because all three are int, a call with
        /// them in a different order still compiles, and the wrong value is sent as the service or
        /// company id.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoCriterioAcao(int IdAtendimento, int IdUsuario, int IdEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAtendimentoSinteticoCriterioAcao(IdAtendimento, IdEmpresa);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Atendimento Sintetico!";
            }

            return retorno;
        }

        /// <summary>
        /// Third per-service detail query, with the same parameters and handling as the two above;
        /// the repository's DataSet is returned unchanged.
        /// </summary>
        public Retorno<DataSet> SelectAtendimentoSinteticoCadastro(int IdAtendimento, int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAtendimentoSinteticoCadastro(IdAtendimento, IdEmpresa);
            }
            catch (Exception e)
            {
                new ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório Atendimento Sintetico!";
            }

            return retorno;
        }

        /// <summary>
        /// Adds IdCargo after IdPromotor, giving eleven id arrays ahead of the dates, each
        /// forwarded in the position it arrived.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoPdvIdeal(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório pdv ideal Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// The array slots differ from the report above: IdCargo comes where other methods take
        /// IdDiretoria, and IdSuperior where they take IdDiretor. Since all are int[], passing
        /// arrays in the other methods' order compiles and filters on the wrong lists.
        /// </summary>
        public Retorno<DataSet> SelectPDVIdealClienteNota(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectPDVIdealClienteNota(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdSuperior, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório nota pdv ideal Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Consolidated form of the method above, with identical parameters and the same failure
        /// text, so Mensagem does not distinguish the two.
        /// </summary>
        public Retorno<DataSet> SelectPDVIdealClienteNotaConsolidado(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectPDVIdealClienteNotaConsolidado(IdEmpresa, IdUsuario, IdCargo, IdRegional, IdFilial, IdSuperior, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception Ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, Ex.StackTrace, Ex.Message);
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar Relatório nota pdv ideal Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario here is an int[] rather than a single id, and one DataReferencia replaces the
        /// start and end dates.
        /// </summary>
        public Retorno<List<PainelPontoSetorDTO>> SelectPainelPontoSetor(int IdEmpresa, int[] IdUsuario, int[] IdCliente, DateTime DataReferencia)
        {
            var retorno = new Retorno<List<PainelPontoSetorDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectPainelPontoSetor(IdEmpresa, IdUsuario , IdCliente, DataReferencia);
            }
            catch (Exception)
            {
                retorno.Sucesso = false; retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
    }
}
