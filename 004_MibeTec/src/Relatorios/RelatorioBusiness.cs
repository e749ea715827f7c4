/*
 * Serves report, dashboard, panel and image-gallery queries by passing each request's filters to
 * RelatorioRepositorio and wrapping the result in a Retorno. Every public method has the same
 * shape: create a Retorno, assign the repository result to Data inside a try, and on any exception
 * set Sucesso to false with a fixed message. Most methods also record the exception through
 * ErroBusiness under the calling user's id. Calls share no state beyond the repositories created
 * in the constructor, so they can run in any order. SelectPainel combines several repository
 * queries and derived totals into one PainelDTO.
 */
using MibeTec.Erros;
using QualeMex.Global;
using QualeMex.Painel;
using QualeMex.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Formularios;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MibeTec.Relatorios
{
    public partial class RelatorioBusiness : Base.BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Runs every query in this class. Each method hands its arguments to the matching
        /// repository method without changing them, so filtering, null handling and result shape
        /// are decided there.
        /// </summary>
        private readonly RelatorioRepositorio _relatorioRepositorio;
        private readonly FormularioRepositorio _formularioRepositorio;

        /// <summary>
        /// Both repositories are created directly here rather than passed in, so each
        /// RelatorioBusiness instance owns its own pair for its whole lifetime.
        /// </summary>
        public RelatorioBusiness()
        {
            _relatorioRepositorio = new RelatorioRepositorio();
            _formularioRepositorio = new FormularioRepositorio();
        }


        /// <summary>
        /// Returns the home indicators for one company and user, narrowed by the IdCliente array.
        /// IdUsuario is both a query argument and the id a failure is logged under.
        /// </summary>
        public Retorno<List<IndicadoresHomeDTO>> SelectIndicadoresHome(int IdEmpresa, int IdUsuario, int[] IdCliente)
        {
            var ret = new Retorno<List<IndicadoresHomeDTO>>();

            try
            {
                ret.Data = _relatorioRepositorio.SelectIndicadoresHome(IdEmpresa, IdUsuario, IdCliente);
            }
            catch (Exception ex)
            {
                // This call sits inside the catch. An exception thrown by IncluirErro itself is
                // not caught and reaches the caller instead of a failed Retorno; the same holds in
                // every method that logs.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                // On failure Data keeps whatever value Retorno gave it, so callers must check
                // Sucesso before using Data. The fixed message replaces the exception text, which
                // survives only in the error log.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao retornar a lista de indicadores!";
            }
            return ret;
        }
        /// <summary>
        /// IdUsuario is not passed to the repository and only attributes a logged error. The
        /// repository receives two type ids, the array of evaluation ids and the path string
        /// unchecked; an empty or null array is not handled here.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagem(int IdTipoAvaliacaoImagem, int IdTipoFormulario, int[] IdAvaliacao, int IdUsuario, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                // IdTipoAvaliacaoImagem and IdTipoFormulario are adjacent int arguments. Their
                // order must match the repository signature because swapping them still compiles.
                ret.Data = _relatorioRepositorio.SelectAvaliacaoImagem(IdTipoAvaliacaoImagem, IdTipoFormulario, IdAvaliacao, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Looks images up by a single GUID string instead of numeric ids. A null or empty GUID
        /// reaches the repository unchecked, and IdUsuario matters only if an error is logged.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoImagemGUID(string GUID, int IdUsuario, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectAvaliacaoImagemGUID(GUID, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Period gallery filtered by date range, the hierarchy arrays from diretoria down to
        /// promotor, and bandeira, rede and cliente arrays.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodo(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                // IdEmpresa is passed before IdUsuario, the reverse of this method's own parameter
                // order. Both are int, so this order must be kept in step with the repository
                // signature by hand.
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensPeriodo(DataInicio, DataTermino, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Same filters as SelectGaleriaImagensPeriodo plus a GUID array, which differs from the
        /// single string taken by SelectAvaliacaoImagemGUID. Here IdUsuario and IdEmpresa reach the
        /// repository in this method's own order.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensGUID(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, string[] GUID, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensGUID(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, GUID, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Adds IdCargo after IdPromotor, a scalar IdTipoIndicador and a second path,
        /// caminhoImagemFuncionalidade. The two path strings are adjacent string parameters, so
        /// swapping them at a call site compiles silently.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeral(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem, string caminhoImagemFuncionalidade)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensPeriodoGeral(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem, caminhoImagemFuncionalidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }

        /// <summary>
        /// Identical signature and error handling to SelectGaleriaImagensPeriodoGeral; only the
        /// repository method differs. A change to the filter list has to be made in both methods
        /// and both repository calls.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensPeriodoGeralFacilities(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem, string caminhoImagemFuncionalidade)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensPeriodoGeralFacilities(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem, caminhoImagemFuncionalidade);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }

        /// <summary>
        /// Takes a short filter set of client, cargo and user arrays plus one path, and returns
        /// cronograma rows instead of evaluation images. IdUsuarios is an int array separate from
        /// the scalar IdUsuario, and both are forwarded.
        /// </summary>
        public Retorno<List<RelatorioCronogramaImagemDTO>> SelectGaleriaImagensCronograma(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdTipoIndicador, string caminhoImagemFuncionalidade)
        {
            var ret = new Retorno<List<RelatorioCronogramaImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensCronograma(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdCliente, IdCargo, IdUsuarios, IdTipoIndicador, caminhoImagemFuncionalidade);
            }
            catch (Exception)
            {
                // This catch drops the exception without calling ErroBusiness, so a failure here
                // leaves no error record. The caller sees only the false flag and the message.
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Same hierarchy, bandeira, rede and cliente arrays as the period gallery, without
        /// IdCargo, plus IdTipoIndicador and a single image path.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensSelsara(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensSelsara(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Same filters as SelectGaleriaImagensSelsara with IdCargo added between IdPromotor and
        /// IdBandeira; the order must match the repository call because all of them are int arrays.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRia(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensQuadaRia(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor,IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }

        /// <summary>
        /// Takes the same arguments in the same order as SelectGaleriaImagensQuadaRia and differs
        /// only in the repository query it calls. The IdCargo position rule stated there applies
        /// here too.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectGaleriaImagensQuadaRiaAbastecimento(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo,int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectGaleriaImagensQuadaRiaAbastecimento(DataInicio, DataTermino, IdUsuario, IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, IdTipoIndicador, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }
        /// <summary>
        /// Returns the gallery for one evaluation id. SelectAvaliacaoImagem instead takes an id
        /// array plus two type ids.
        /// </summary>
        public Retorno<List<RelatorioAvaliacaoImagemDTO>> SelectAvaliacaoGaleriaImagem(int IdAvaliacao, int IdUsuario, string caminhoImagem)
        {
            var ret = new Retorno<List<RelatorioAvaliacaoImagemDTO>>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectAvaliacaoGaleriaImagem(IdAvaliacao, caminhoImagem);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao retornar Imagens!";
            }
            return ret;
        }

        /// <summary>
        /// Builds the indicator panel from five repository queries run one after another:
        /// activities, ranking, and three form lists. Three totals are derived from the form lists.
        /// The date range and the diretoria, regional and filial arrays are shared by all five
        /// queries.
        /// </summary>
        public Retorno<PainelDTO> SelectPainel(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            var ret = new Retorno<PainelDTO>();
            // The panel is created outside the try and filled step by step. It is placed in
            // ret.Data only after every query and total succeeds, so a failure at any step returns
            // no partly filled panel.
            var painel = new PainelDTO();
            try
            {
                // Only the activity query receives the director, manager, supervisor and promotor
                // arrays. The ranking and form queries below use only company, diretoria, regional
                // and filial plus the dates.
                painel.ListaAtividades = _relatorioRepositorio.SelectPainelAtividades(IdEmpresa, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
                // Only the ranking query receives caminhoImagem.
                painel.ListaRankingGame = _relatorioRepositorio.SelectPainelRankingGame(IdEmpresa, IdDiretoria, IdRegional, IdFilial, DataInicio, DataTermino, caminhoImagem);

                // The same form query runs three times, changing only the numeric second argument.
                // Each result fills its own list, and the totals below read those lists, so these
                // three calls must run before the totals.
                painel.ListaFormularioCoaching = _relatorioRepositorio.SelectPainelFormulario(IdEmpresa, 901, IdDiretoria, IdRegional, IdFilial, DataInicio, DataTermino);
                painel.ListaFormularioPesquisa = _relatorioRepositorio.SelectPainelFormulario(IdEmpresa, 902, IdDiretoria, IdRegional, IdFilial, DataInicio, DataTermino);
                painel.ListaFormularioDizAi = _relatorioRepositorio.SelectPainelFormulario(IdEmpresa, 903, IdDiretoria, IdRegional, IdFilial, DataInicio, DataTermino);

                // Each total is read from the first row's TotalAvaliacao, so it is a figure
                // repeated on every row, not a sum over the rows. It is read whenever the list has
                // a row; an empty list gives 0. A null list would throw here and fail the whole panel.
                painel.TotalCoaching = painel.ListaFormularioCoaching.Count() > 0 ? painel.ListaFormularioCoaching.FirstOrDefault().TotalAvaliacao : 0;
                painel.TotalPesquisa = painel.ListaFormularioPesquisa.Count() > 0 ? painel.ListaFormularioPesquisa.FirstOrDefault().TotalAvaliacao : 0;
                painel.TotalDizAi = painel.ListaFormularioDizAi.Count() > 0 ? painel.ListaFormularioDizAi.FirstOrDefault().TotalAvaliacao : 0;

                ret.Data = painel;
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                // The message names Atividades, but any of the five queries or the total lines can
                // cause this failure. The error log is the only place that tells them apart.
                ret.Mensagem = "erro ao retornar Painel Indicadores - Atividades!";
            }
            return ret;
        }

        /// <summary>
        /// Returns a string from the repository as is. This method does not parse or check it, so
        /// an empty or null string still leaves Sucesso untouched.
        /// </summary>
        public Retorno<string> SelectDashBoard(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<string>();

            try
            {
                // Both ids go to the repository, and idUsuario also attributes any logged error.
                retorno.Data = _relatorioRepositorio.SelectDashBoard(idEmpresa, idUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar DashBoard!";
            }
            return retorno;
        }
        /// <summary>
        /// Unlike SelectDashBoard, only idEmpresa reaches the repository. idUsuario is used for
        /// error logging alone, so at this layer the result cannot vary by user.
        /// </summary>
        public Retorno<string> SelectPaginaPainel(int idEmpresa, int idUsuario)
        {
            var retorno = new Retorno<string>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectPaginaPainel(idEmpresa);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Painel!";
            }
            return retorno;
        }

        /// <summary>
        /// tipo is passed through as a free string. Nothing here validates it, so unknown values
        /// are left to the repository.
        /// </summary>
        public Retorno<List<IndicadoresDashBoardDTO>> SelectIndicadoresDashBoard(int idEmpresa, int idUsuario, string tipo)
        {
            var retorno = new Retorno<List<IndicadoresDashBoardDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectIndicadoresDashBoard(idEmpresa, idUsuario, tipo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Indicadores!";
            }
            return retorno;
        }

        /// <summary>
        /// Same inputs as SelectIndicadoresDashBoard but returns client-level DTOs. Both methods
        /// share one failure message, so the message alone does not show which call failed.
        /// </summary>
        public Retorno<List<IndicadoresClienteDashBoardDTO>> SelectIndicadoresHomeCliente(int idEmpresa, int idUsuario, string tipo)
        {
            var retorno = new Retorno<List<IndicadoresClienteDashBoardDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectIndicadoresHomeCliente(idEmpresa, idUsuario, tipo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Indicadores!";
            }
            return retorno;
        }


        /// <summary>
        /// Returns RankMetaRealDTO rows for a company, user and tipo. It follows the same logging
        /// path as the other dashboard methods, with its own message.
        /// </summary>
        public Retorno<List<RankMetaRealDTO>> SelectRankMetaRealHome(int idEmpresa, int idUsuario, string tipo)
        {
            var retorno = new Retorno<List<RankMetaRealDTO>>();

            try
            {
                retorno.Data = _relatorioRepositorio.SelectRankMetaRealHome(idEmpresa, idUsuario, tipo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Aderência Meta Real!";
            }
            return retorno;
        }

        /// <summary>
        /// Analytic reports return a DataSet, so the tables and columns come entirely from the
        /// repository query. This layer passes the hierarchy arrays, IdCargo and the dates through
        /// without checking that DataInicio precedes DataTermino.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var ret = new Retorno<DataSet>();
            try
            {
                // IdUsuario is forwarded to the repository here as well as used for logging.
                ret.Data = _relatorioRepositorio.SelectRelatorioPesquisaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }
            return ret;
        }
        /// <summary>
        /// Uses a narrower filter set with no director, manager, supervisor or cargo arrays. It
        /// shares its failure message with the other survey reports, so the log is needed to tell
        /// which report failed.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaDegustadoraCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectRelatorioPesquisaDegustadoraCoopAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }
            return ret;
        }
        /// <summary>
        /// Same arguments, order and message as SelectRelatorioPesquisaDegustadoraCoopAnalitico,
        /// calling a different repository query.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioPesquisaRepositorCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectRelatorioPesquisaRepositorCoopAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }
            return ret;
        }
        /// <summary>
        /// Takes the full hierarchy filter but no IdCargo, unlike SelectRelatorioPesquisaAnalitico.
        /// It has its own failure message.
        /// </summary>
        public Retorno<DataSet> SelectRelatorioExecucaoAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            var ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectRelatorioExecucaoAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Relatório Execução Analitico!";
            }
            return ret;
        }
        /// <summary>
        /// Widest DataSet filter set here: hierarchy arrays, IdCargo, then bandeira, rede and
        /// cliente, with the dates last. The thirteen int arrays sit next to each other, so their
        /// order must match the repository call exactly.
        /// </summary>
        public Retorno<DataSet> SelectAvaliacaoPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            var ret = new Retorno<DataSet>();
            try
            {
                ret.Data = _relatorioRepositorio.SelectAvaliacaoPesquisaAnalitico(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdCargo, IdBandeira, IdRede, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                ret.Sucesso = false;
                ret.Mensagem = "erro ao retornar Relatório Pesquisa Analitico!";
            }
            return ret;
        }
    }
}
