/*
 * Exposes report queries to callers as Retorno<DataSet> results, each method forwarding its
 * filters unchanged to the matching method on _relatorioRepositorio. Every method follows the same
 * path: it builds a Retorno, tries the repository call, and stores the resulting DataSet in Data.
 * If the call throws, it logs the exception through a new ErroBusiness, sets Sucesso to false and
 * puts a fixed text in Mensagem. The caller's IdUsuario is always the user recorded in the error
 * log, even in methods that do not pass it to the repository. No method keeps state between calls,
 * so calls may come in any order.
 */
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using MibeTec.Erros;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Data;

namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Forwards all sixteen arguments to the repository in the order they arrive. IdUsuario has
        /// two roles here: it is one of the query arguments, and it is the user recorded if the
        /// query fails. Most filters are int[] next to one another, so two swapped arrays still
        /// compile and only the report rows show the mistake.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaAnaliticoExtracao (int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The result object is built before the try, so the same object carries back either
            // the data or the failure flag and message.
            var retorno = new Retorno<DataSet>();

            try
            {
                // If the repository throws, this assignment never happens and Data keeps whatever
                // the Retorno constructor set.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaAnaliticoExtracao(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // The failure is logged before Sucesso and Mensagem are set. If IncluirErro itself
                // throws, that exception leaves the method and neither field is written.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                // Sucesso is only ever set to false, and only inside this catch. On success its
                // value is whatever Retorno starts with, because this method never sets it to
                // true.
                retorno.Sucesso = false;
                // Only this fixed text reaches the caller. The exception message and stack trace
                // go only to the error log.
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            // Both paths end here, so callers never see an exception from the query itself, only a
            // Retorno to inspect.
            return retorno;
        }

        /// <summary>
        /// Takes the same seven parameters in the same order as SelectRelatorioFechamento and
        /// SelectApontamentoUsuario. Only the repository method it calls sets it apart.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFechamentoSomatoria (int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRelatorioFechamentoSomatoria(IdEmpresa, IdUsuario, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // This text is the same as in SelectRelatorioFechamento, so Mensagem alone does
                // not show which of the two queries failed. The error log's stack trace does.
                retorno.Mensagem = "erro ao retornar Relatório Fechameto!";
            }

            return retorno;
        }

        /// <summary>
        /// Filters only by branch, promoter and role arrays plus the date range, with no region or
        /// management level arrays.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioFechamento (int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Arguments go in the order of this method's own parameters, which is the order
                // the repository method takes them.
                retorno.Data = _relatorioRepositorio.SelectRelatorioFechamento(IdEmpresa, IdUsuario, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Fechameto!";
            }

            return retorno;
        }

        /// <summary>
        /// Has twelve parameters. It drops the IdCargo, IdBandeira, IdRede and IdCliente filters
        /// that SelectAvaliacaoPesquisaAnaliticoExtracao takes, and keeps the hierarchy from
        /// diretoria down to promotor.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Passes the ten hierarchy and identity values and then the two dates, in the same
                // order as its parameters.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaSinteticoPreco(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Sintético Preço!";
            }

            return retorno;
        }

        /// <summary>
        /// Same signature as SelectAvaliacaoPesquisaSinteticoPreco. It differs only in the
        /// repository method and the failure text.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoRuptura(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaSinteticoRuptura(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Sintético Ruptura!";
            }

            return retorno;
        }

        /// <summary>
        /// A third report with the same twelve-parameter shape as the Preco and Ruptura synthetic
        /// methods.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaSinteticoShareGondola(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaSinteticoShareGondola(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Sintético Share de Gôndola!";
            }

            return retorno;
        }

        /// <summary>
        /// Only IdAvaliacao reaches the repository. No company or user scoping is passed in, and
        /// IdUsuario is used only when a failure has to be logged.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaFormulario(int IdAvaliacao, int IdUsuario)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Looks up one evaluation by its id instead of filtering by hierarchy and date
                // range.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaFormulario(IdAvaliacao);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // Uses the same failure text as several other evaluation methods in this class, so
                // it says nothing about which one failed.
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// IdEmpresa is the third parameter here but the second argument to the repository.
        /// IdUsuario is left out of the query and kept only for logging.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItem(int IdAvaliacao, int IdUsuario, int IdEmpresa )
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Two int arguments in a row: evaluation id first, company id second. Swapping
                // them still compiles.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaQuestionarioItem(IdAvaliacao, IdEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Like SelectAvaliacaoPesquisaQuestionarioItem, but it also takes an IdCargo array, which
        /// goes to the repository after the company id.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProduto(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // IdUsuario is not passed. The repository gets evaluation, company and role
                // filters.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaQuestionarioItemProduto(IdAvaliacao, IdEmpresa, IdCargo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Same parameters and flow as SelectAvaliacaoPesquisaQuestionarioItemProduto, but it calls
        /// the questionnaire variant of the repository query.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionario(int IdAvaliacao, int IdUsuario, int IdEmpresa, int[] IdCargo)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Argument order matches the product variant above: IdAvaliacao, IdEmpresa,
                // IdCargo.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaQuestionarioItemQuestionario(IdAvaliacao, IdEmpresa, IdCargo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Has seventeen parameters. IdCliente comes right after IdUsuario here, while
        /// SelectAvaliacaoPesquisaAnaliticoExtracao takes it last, so copying argument lists
        /// between the two would shift every filter. CaminhoImagem is passed to the repository
        /// unchanged.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino, string CaminhoImagem)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // The string CaminhoImagem is the only non-array, non-date filter passed after the
                // dates.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(IdEmpresa, IdUsuario, IdCliente, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, DataInicio, DataTermino, CaminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// Same signature as the product export method above. It differs only in calling the
        /// questionnaire export query.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino, string CaminhoImagem)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // The argument order must stay in step with the product export method above if
                // either signature changes, because all the middle filters are int[].
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(IdEmpresa, IdUsuario, IdCliente, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, DataInicio, DataTermino, CaminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }

            return retorno;
        }

        /// <summary>
        /// IdCargo is the first parameter here, before IdEmpresa and IdUsuario, and the tail order
        /// is IdCliente, IdRede, IdBandeira. Other methods in this class place these filters
        /// differently, so callers must follow this exact order.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaPDV(int[] IdCargo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCliente, int[] IdRede, int[] IdBandeira, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards the arguments in the same order as this method's own parameters, so the
                // two signatures must change together.
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaPDV(IdCargo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCliente, IdRede, IdBandeira, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa PDV!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes the same twelve parameters as the synthetic evaluation reports, in the same order.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaCheckInCheckOutGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Date range arguments come last, after the promoter filter.
                retorno.Data = _relatorioRepositorio.SelectPesquisaCheckInCheckOutGeral(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // The failure text names a PDV general report, not check-in or check-out.
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa PDV Geral!";
            }

            return retorno;
        }

        /// <summary>
        /// Same parameter list as SelectPesquisaCheckInCheckOutGeral. It differs only in the
        /// repository method and the message.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaUnificada(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all twelve arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectPesquisaUnificada(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Unificada!";
            }

            return retorno;
        }

        /// <summary>
        /// Same twelve-parameter shape as the methods above. It calls the price survey query.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all twelve arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectPesquisaPreco(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Pesquisa Preço!";
            }

            return retorno;
        }

        /// <summary>
        /// Same signature as SelectPesquisaCheckInCheckOutGeral but calls the per-day query. A
        /// caller that picks the wrong one gets a report that looks valid.
        /// </summary>
        public Retorno<DataSet> SelectPesquisaCheckInCheckOutDia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // The repository receives the dates as given. This method does not check that
                // DataInicio is not later than DataTermino.
                retorno.Data = _relatorioRepositorio.SelectPesquisaCheckInCheckOutDia(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Check-In Check-Out!";
            }

            return retorno;
        }

        /// <summary>
        /// Shares the seven-parameter shape of the Fechamento methods: company, user, branch,
        /// promoter, role, start and end.
        /// </summary>
        public Retorno<DataSet> SelectApontamentoUsuario(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all seven arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectApontamentoUsuario(IdEmpresa, IdUsuario, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Apontamento Usuário!";
            }

            return retorno;
        }

        /// <summary>
        /// This method takes IdCargo in addition to the region and branch filters.
        /// SelectEstoqueAnaliticoSelsara does not take IdCargo, yet both report failure as
        /// "Relatório Estoque".
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaEstoqueSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Passes the role array after the promoter array, which is the position
                // SelectRelatorioPesquisaPrecoModaSelsara also uses.
                retorno.Data = _relatorioRepositorio.SelectRelatorioPesquisaEstoqueSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Estoque!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario and IdUsuarios are separate values. The single id is the caller, also recorded
        /// on failure, while the array is a filter placed where the other reports take IdPromotor.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoTransporte(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // The IdUsuarios array sits between IdFilial and IdCargo. Passing the caller's id
                // in its place would not compile, because one is int and the other int[].
                retorno.Data = _relatorioRepositorio.SelectAvaliacaoTransporte(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdUsuarios, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Transporte!";
            }

            return retorno;
        }

        /// <summary>
        /// Same nine parameters as SelectRelatorioPesquisaEstoqueSelsara, including the IdCargo
        /// array.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaPrecoModaSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all nine arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectRelatorioPesquisaPrecoModaSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Preço Moda!";
            }

            return retorno;
        }

        /// <summary>
        /// This report has no IdCargo filter, unlike SelectRelatorioPesquisaPrecoModaSelsara, which
        /// otherwise shares this parameter order.
        /// </summary>
        public Retorno<DataSet> SelectPrecoAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Eight arguments: company, user, four filter arrays and the date range.
                retorno.Data = _relatorioRepositorio.SelectPrecoAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Preço!";
            }

            return retorno;
        }

        /// <summary>
        /// Same eight-parameter shape as SelectPrecoAnaliticoSelsara. It calls the rupture query.
        /// </summary>
        public Retorno<DataSet> SelectRupturaAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards the arguments unchanged. An empty array or null for a filter reaches
                // the repository as is.
                retorno.Data = _relatorioRepositorio.SelectRupturaAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Ruptura!";
            }

            return retorno;
        }

        /// <summary>
        /// Same eight-parameter shape as the price and rupture analytic reports, without IdCargo.
        /// </summary>
        public Retorno<DataSet> SelectEstoqueAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectEstoqueAnaliticoSelsara(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // This message is the same as the one in SelectRelatorioPesquisaEstoqueSelsara.
                retorno.Mensagem = "erro ao retornar Relatório Estoque!";
            }

            return retorno;
        }

        /// <summary>
        /// This method and the four after it share the same eight parameters and the same generic
        /// failure text, so only the error log tells their failures apart.
        /// </summary>
        public Retorno<DataSet> SelectSharePontoCrosMPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectSharePontoCrosMPDV(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow and parameters as SelectSharePontoCrosMPDV. It calls the synthetic
        /// effectiveness query.
        /// </summary>
        public Retorno<DataSet> SelectSinteticoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectSinteticoEfetividade(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same flow and parameters as SelectSinteticoEfetividade. It calls the synthetic check-in
        /// query.
        /// </summary>
        public Retorno<DataSet> SelectSinteticoCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectSinteticoCheckIn(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Same eight-parameter shape. It calls the analytic actions query.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoAcoes(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoAcoes(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Last of the generic-message reports. It calls the analytic occurrence query with the
        /// same eight arguments.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioAnaliticoOcorrencia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                // Forwards all eight arguments unchanged.
                retorno.Data = _relatorioRepositorio.SelectRelatorioAnaliticoOcorrencia(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                // Shares this generic failure text with the four methods above it.
                retorno.Mensagem = "erro ao retornar Relatório!";
            }

            // Returns the same Retorno object whether the query succeeded or failed.
            return retorno;
        }
    }
}
