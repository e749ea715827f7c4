/*
 * Exposes chart and ranking queries as a business layer over GraficosPesquisaRepositorio, with one
 * public method per query. Each method creates a Retorno of the matching DTO type and forwards its
 * arguments unchanged, in the same order, to the repository method of the same name. It stores the
 * repository's result in Data. Exceptions are caught inside each method, so callers see a failure
 * only as Sucesso set to false plus a fixed Portuguese Mensagem. Some methods also record the
 * error through ErroBusiness, either under the user id or under null with the company id appended;
 * the others discard it. The only shared state is the repository instance created in the
 * constructor.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Graficos;
using QualeMex.Graficos.Selsara;
using ZenraVel.Retornos;
using BelreVik.Graficos;
using System;
using System.Collections.Generic;
using System.IO.Compression;


namespace MibeTec.Graficos
{
    /// <summary>
    /// Derives from BaseBusiness closed over QualeMex.Base.BaseDTO, yet none of the methods below
    /// use a base member. Every query goes through the repository field, and error logging goes
    /// through a new ErroBusiness created inside the catch block that needs it.
    /// </summary>
    public class GraficosPesquisaBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Created once per business object and used by every query method. Because it is readonly,
        /// the reference is fixed after the constructor, so all calls on one instance, concurrent
        /// ones included, reach the same repository object.
        /// </summary>
        private readonly GraficosPesquisaRepositorio _graficosPesquisaRepositorio;

        public GraficosPesquisaBusiness()
        {
            // Runs outside any try block, so an exception from the repository's constructor comes
            // out of new GraficosPesquisaBusiness() itself and does not become a failed Retorno.
            _graficosPesquisaRepositorio = new GraficosPesquisaRepositorio();
        }

        /// <summary>
        /// Forwards all thirteen arguments, in declared order, to the repository method of the same
        /// name and wraps the ranking list it returns. Nine int[] filters sit side by side, so
        /// swapping two of them still compiles but filters on the wrong level; the order must match
        /// the repository signature exactly. Nothing here checks the arrays for null or emptiness,
        /// or checks that DataInicio is not after DataTermino; the repository receives them as
        /// given.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorProduto(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
    int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // Created before the try so that one object serves both outcomes. If the repository
            // throws, the assignment to Data never completes, and Data keeps whatever value the
            // Retorno constructor gave it.
            Retorno<List<RankingPesquisaDTO>> retorno = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                // Nothing on this path sets Sucesso, so a successful call reports whatever default
                // Retorno starts with.
                retorno.Data = _graficosPesquisaRepositorio.SelectRankRupturaPorProduto(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

            }
            catch (Exception ex)
            {
                // The error is recorded before Sucesso and Mensagem are set, under the caller's
                // IdUsuario, with the stack trace and the message as separate arguments. If
                // IncluirErro itself throws, that exception leaves the method and no Retorno is
                // returned.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar ranking ruptura por produto!";
            }

            // Returned on both paths. The repository's exception is never rethrown, so a caller
            // learns of a failure only from Sucesso and Mensagem, not from a try/catch around the
            // call.
            return retorno;
        }
        /// <summary>
        /// Same thirteen-parameter shape and flow as SelectRankRupturaPorProduto, but it calls the
        /// repository's brand query. Each signature has to be kept in step with its own repository
        /// method, because the compiler only checks that the parameter types line up, not that the
        /// filters are in the right order.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorMarca(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
    int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> retorno = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectRankRupturaPorMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

            }
            catch (Exception ex)
            {
                // Logged under IdUsuario, like the other ranking methods. Only the Mensagem text
                // set just below differs from the product ranking, and it is the only field that
                // tells the two failures apart.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar ranking ruptura por marca!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes the identical filter list. IdFormulario is again the last array before the two
        /// dates, the same slot it holds in every ranking method here.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorCliente(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
    int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> retorno = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectRankRupturaPorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // The full stack trace is kept through ErroBusiness. The caller gets only the
                // short customer-ranking text below.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar ranking ruptura por cliente!";
            }

            return retorno;
        }
        /// <summary>
        /// Same thirteen arguments and error handling as the ruptura rankings, with the
        /// repository's SelectRankAcaoPDV query behind it. A new filter added here would have to be
        /// inserted into the repository call at the matching position.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDV(int IdEmpresa, int IdUsuario,
int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> retorno = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectRankAcaoPDV(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

            }
            catch (Exception ex)
            {
                // Logs under IdUsuario. The Mensagem that follows is the only difference from the
                // other ranking failures.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar ranking ação no pdv!";
            }

            return retorno;
        }
        /// <summary>
        /// Variant of SelectRankAcaoPDV with the same arguments. The two methods differ only in
        /// which repository query runs and in the failure text.
        /// </summary>
        public Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDVPorCliente(int IdEmpresa, int IdUsuario,
int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RankingPesquisaDTO>> retorno = new Retorno<List<RankingPesquisaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectRankAcaoPDVPorCliente(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar ranking ação no pdv por cliente!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes the same thirteen filters in the same order as the rankings above, but returns a
        /// list of SelectGraficoPizzaDTO items instead of RankingPesquisaDTO. The list is passed on
        /// exactly as the repository builds it, with no sorting or totalling here.
        /// </summary>
        public Retorno<List<SelectGraficoPizzaDTO>> SelectSharePorMarca(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
    int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectGraficoPizzaDTO>> retorno = new Retorno<List<SelectGraficoPizzaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectSharePorMarca(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Records the failure under IdUsuario, the same as the rankings, before marking
                // the Retorno as failed.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar share de gôndola por marca!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns RetornoGraficoPizzaNiveisDTO items. Only the data type differs from
        /// SelectSharePorMarca; the inputs and the failure handling are the same.
        /// </summary>
        public Retorno<List<RetornoGraficoPizzaNiveisDTO>> SelectSharePorMarcaCategoria(int IdEmpresa, int IdUsuario,
int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<RetornoGraficoPizzaNiveisDTO>> retorno = new Retorno<List<RetornoGraficoPizzaNiveisDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectSharePorMarcaCategoria(IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdDiretor, IdGerenteRegional, IdGerenteFilial, IdSupervisor, IdPromotor, IdFormulario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar share de gôndola por marca/categoria!";
            }

            return retorno;
        }

        /// <summary>
        /// The parameter order differs from the ranking methods. IdFilial comes second, ahead of
        /// the scalar IdUsuario, and the user filter array is called IdUsuarios. Swapping IdUsuario
        /// and IdUsuarios would not compile, since one is int and the other int[], but the four
        /// int[] filters after IdUsuario can be reordered without any error.
        /// </summary>
        public Retorno<List<IndicadorGenericoDTO>> SelectIndicadorGenerico(int IdEmpresa, int[] IdFilial, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<IndicadorGenericoDTO>> retorno = new Retorno<List<IndicadorGenericoDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectIndicadorGenerico(IdEmpresa, IdFilial, IdUsuario, IdRede, IdBandeira, IdCliente, IdUsuarios, DataInicio, DataTermino);

            }
            catch (Exception)
            {
                // The exception is not bound to a variable and is not recorded anywhere. Its type,
                // message and stack trace are lost, and only the generic report text below reaches
                // the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a single column-chart DTO, not a list. IdTipoIndicador, the last int, is
        /// forwarded without any check, so any value reaches the repository query.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectPesquisaPorIndicadorColuna(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPesquisaPorIndicadorColuna(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

            }
            catch (Exception)
            {
                // No logging in this group of indicator methods; the failure shows up only in the
                // Retorno.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same six inputs as SelectPesquisaPorIndicadorColuna, including the trailing
        /// IdTipoIndicador, but the result is a pie-chart DTO. Failures are likewise not logged.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectPesquisaCategoriaPorIndicador(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPesquisaCategoriaPorIndicador(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Six arguments forwarded in declared order: the scalar IdUsuario sits between the
        /// IdFilial array and the dates, and IdTipoIndicador comes last. The result is a
        /// RetornoGraficoColunaDeitadoDTO.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectPesquisaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPesquisaPorIndicadorColunaDeitado(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Identical signature and return type to SelectPesquisaPorIndicadorColunaDeitado, so a
        /// caller can switch between the two without changing its arguments. Only the repository
        /// query differs.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectPesquisaMediaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPesquisaMediaPorIndicadorColunaDeitado(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino, IdTipoIndicador);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// The IdUsuarios array comes before the scalar IdUsuario, the reverse of
        /// SelectIndicadorGenerico, and the repository call keeps that order. A failure gets the
        /// generic report text and is not logged.
        /// </summary>
        public Retorno<RetornoIndicadoresSelsaraDTO> SelectIndicadoresSelsara(int IdEmpresa, int[] IdFilial, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoIndicadoresSelsaraDTO> retorno = new Retorno<RetornoIndicadoresSelsaraDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectIndicadoresSelsara(IdEmpresa, IdFilial, IdUsuarios, IdUsuario, DataInicio, DataTermino);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// This method returns the same DTO type as SelectIndicadoresSelsara but takes a wider
        /// filter set: organisation, network, banner, customer and role. The many adjacent int[]
        /// parameters must keep the repository's order.
        /// </summary>
        public Retorno<RetornoIndicadoresSelsaraDTO> SelectIndicadoresAlbetec(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
            int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoIndicadoresSelsaraDTO> retorno = new Retorno<RetornoIndicadoresSelsaraDTO>();

            try
            {
                // Twelve arguments forwarded in declared order. IdCargo sits between IdCliente and
                // IdUsuarios, and the scalar IdUsuario follows the IdUsuarios array, just before
                // the dates.
                retorno.Data = _graficosPesquisaRepositorio.SelectIndicadoresAlbetec(IdEmpresa, IdDiretoria, IdRegional, IdFilial,
             IdRede,  IdBandeira,  IdCliente,  IdCargo, IdUsuarios, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                // The failure is not recorded. The wider filter set makes no difference to how
                // errors are handled.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes no date range. The caller's id arrives as IdUsuarioLogado, while IdUsuario is an
        /// array; after IdFilial, both reach the repository in that order.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectUsuarioAtivosEmpresa(int IdEmpresa, int[] IdFilial,int IdUsuarioLogado, int[] IdUsuario)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectUsuarioAtivosEmpresa(IdEmpresa, IdFilial, IdUsuarioLogado, IdUsuario);
            }
            catch (Exception ex)
            {
                // The user slot is null, and the company id is appended straight onto the message.
                // For example, ex.Message "Timeout" with IdEmpresa 15 is stored as "Timeout -
                // IdEmpresa15", with no space before the number. IdUsuarioLogado is not written to
                // the log.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Only the company and the date range go to the repository, and the result is a plain
        /// string instead of a chart DTO, passed on exactly as returned.
        /// </summary>
        public Retorno<string> SelectHunterPorEmpresa(int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<string> retorno = new Retorno<string>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectHunterPorEmpresa(IdEmpresa, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Starts a set of methods that share one five-argument shape: company, IdFilial array,
        /// IdUsuario array, then the date range. In this set IdUsuario is an array of user ids, not
        /// the caller, and failures are logged with null as the user.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectAgendasPorcentagemEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPorcentagemEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logs with the company id appended, as in SelectUsuarioAtivosEmpresa. The caller
                // gets the same generic report text whichever of these queries fails.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a horizontal-column DTO. The inputs and the error handling are identical to
        /// SelectAgendasPorcentagemEmpresa.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPlanejadasEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPlanejadasEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same five arguments and the same RetornoGraficoColunaDeitadoDTO result as
        /// SelectAgendasPlanejadasEmpresa; only the repository query differs.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasExecutadasPeriodoEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasExecutadasPeriodoEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Any aggregation over the range happens in the repository; this method only wraps the
        /// returned DTO and records failures with the company id.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasHorasTrabalhadasEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasHorasTrabalhadasEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Its signature matches SelectAgendasPermanenciaLojaUsuario exactly, so the compiler
        /// cannot catch a call routed to the wrong one of the two.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPermanenciaLojaEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Arguments are forwarded unchanged. An empty or null IdUsuario array reaches the
        /// repository as it is, and no default is substituted here.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaUsuario(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPermanenciaLojaUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a pie-chart DTO built from the same five filters as the agenda charts, with the
        /// same company-id logging on failure.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectCheckInForaRaioEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectCheckInForaRaioEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Mirrors SelectCheckInForaRaioEmpresa: identical inputs, result type, logging and failure
        /// text.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectCheckOutForaRaioEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectCheckOutForaRaioEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Does not split the range into months itself; DataInicio and DataTermino go to the
        /// repository unchanged, and the column DTO comes back as built there.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectLeadsPorMes(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectLeadsPorMes(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // The company id is the only context recorded with the error; the branch and user
                // filters are not logged.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Pie-chart result over the same five filters and the same company-id logging as the
        /// agenda charts.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectLeadsPorTipoFase(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectLeadsPorTipoFase(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same inputs and pie-chart result type as SelectLeadsPorTipoFase; only the repository
        /// query differs.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectLeadsPorTipoOrigem(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectLeadsPorTipoOrigem(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a horizontal-column DTO, and the IdUsuario array is passed as given.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectLeadsPorUsuario(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectLeadsPorUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Follows the same five-argument pattern and returns a pie-chart DTO.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectHistoricoLeadsPorAtividade(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectHistoricoLeadsPorAtividade(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes a single DataReferencia instead of a start and end date, with IdUsuario last. The
        /// list of pie-slice DTOs comes straight from the repository.
        /// </summary>
        public Retorno<List<SelectGraficoPizzaDTO>> SelectDashAppPizza(int IdEmpresa,DateTime DataReferencia, int IdUsuario)
        {
            Retorno<List<SelectGraficoPizzaDTO>> retorno = new Retorno<List<SelectGraficoPizzaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashAppPizza(IdEmpresa, DataReferencia, IdUsuario);
            }
            catch (Exception ex)
            {
                // Logs under IdUsuario. SelectDashAppPorCargo, just below, takes the same inputs
                // but logs with null and the company id instead.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar share de gôndola por marca!";
            }

            return retorno;
        }
        /// <summary>
        /// Same three inputs as SelectDashAppPizza but returns a list of GraficoColunaNivelDTO
        /// items.
        /// </summary>
        public Retorno<List<GraficoColunaNivelDTO>> SelectDashAppPorCargo(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            Retorno<List<GraficoColunaNivelDTO>> retorno = new Retorno<List<GraficoColunaNivelDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashAppPorCargo(IdEmpresa, DataReferencia, IdUsuario);
            }
            catch (Exception ex)
            {
                // IdUsuario is a parameter but is not written to the log; only the company id is
                // appended to the message.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a line-chart DTO, whereas SelectAgendasPorcentagemEmpresa returns a column
        /// chart. Both take the same five filters.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectAgendasPorcentagemFilialEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoLinhaDTO> retorno = new Retorno<RetornoGraficoLinhaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPorcentagemFilialEmpresa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Unlike the agenda charts, IdUsuario here is a single int placed after the IdFilial
        /// array, so no list of users can be passed.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoEfetividadePesquisa(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoEfetividadePesquisa(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logged with null and the company id, even though a scalar user id is available.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes the standard five filters, and the range is forwarded as given. Any grouping of
        /// the result is done by the repository.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectAgendasPorcentagemSemanal(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectAgendasPorcentagemSemanal(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Column chart over the standard five filters. Its failure text is the chart wording
        /// ("gráfico"), not the report wording.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoMetaReal(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoMetaReal(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Has the same scalar-IdUsuario layout as SelectGraficoEfetividadePesquisa. Passing an
        /// array here would not compile.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectEfetividadePesquisasUsuario(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectEfetividadePesquisasUsuario(IdEmpresa, IdFilial, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// The order starts with IdUsuario before IdEmpresa and ends with IdCargo after the dates.
        /// Both leading values are int, so swapping them compiles and queries with the two ids
        /// exchanged. IdPromotor, IdFilial and IdRegional follow in that order.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoSharePeriodo(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional, DateTime DataInicio, DateTime DataTermino, int IdCargo)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoSharePeriodo(IdUsuario, IdEmpresa, IdPromotor,  IdFilial,  IdRegional,  DataInicio,  DataTermino, IdCargo);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }

        /// <summary>
        /// Eleven arguments: company, caller, seven int[] filters from IdDiretoria through
        /// IdProduto, then the dates. It returns a line-chart DTO, while the other price charts
        /// return column charts.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoPrecoFilial(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoLinhaDTO> retorno = new Retorno<RetornoGraficoLinhaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoFilial(IdEmpresa,  IdUsuario,
        IdDiretoria,  IdRegional, IdFilial, IdPromotor,  IdRede,  IdMarca,  IdProduto, DataInicio,  DataTermino);
            }
            catch (Exception ex)
            {
                // Uses the report wording for the failure; the other price methods use the chart
                // wording.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Extends the SelectGraficoPrecoFilial filters with IdBandeira and IdCliente, placed after
        /// IdProduto and before the dates, for thirteen arguments in total.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCliente(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca,
    int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoCliente(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial,
    IdPromotor, IdRede, IdMarca,
    IdProduto, IdBandeira, IdCliente,DataInicio,  DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes the shorter eleven-argument list without IdBandeira and IdCliente, so this chart
        /// cannot be narrowed by those two filters.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCanal(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca,
    int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoCanal(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca,
    IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }

        /// <summary>
        /// Same thirteen arguments as SelectGraficoPrecoCliente, in the same order. The column data
        /// is produced by the repository query of this name, and nothing is added here.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoModaMarca(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca,
    int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoModaMarca(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca,
    IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Identical signature to SelectGraficoPrecoModaMarca and SelectGraficoPrecoCliente, so the
        /// method name alone decides which repository query runs.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteMarca(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca,
    int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoClienteMarca(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca,
    IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// The last of the thirteen-argument price charts. Its forwarding, column result and
        /// company-id logging match the three before it.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteProduto(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca,
    int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPrecoClienteProduto(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca,
    IdProduto, IdBandeira, IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a line DTO and uses the eleven-argument filter list shared with
        /// SelectGraficoPrecoFilial. The failure text is the report wording.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoEstoqueFilial(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoLinhaDTO> retorno = new Retorno<RetornoGraficoLinhaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoEstoqueFilial(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial,
    IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same eleven filters as SelectGraficoEstoqueFilial but returns a column-chart DTO, with
        /// the chart wording on failure.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueCanal(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoEstoqueCanal(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Same signature as SelectGraficoEstoqueCanal; the IdProduto array is forwarded as given.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueProduto(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoEstoqueProduto(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial,
    IdPromotor, IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns a line DTO over the same eleven filters as the stock and price charts.
        /// </summary>
        public Retorno<RetornoGraficoLinhaDTO> SelectGraficoRupturaFilial(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoLinhaDTO> retorno = new Retorno<RetornoGraficoLinhaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoRupturaFilial(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// The only ruptura chart in this group that returns a pie-chart DTO, while taking the same
        /// eleven arguments as the others.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectGraficoRupturaCanal(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoRupturaCanal(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Returns a column-chart DTO. Arguments and error handling are identical to the other
        /// ruptura charts.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaProduto(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoRupturaProduto(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Same inputs and result type as SelectGraficoRupturaProduto; only the repository query
        /// differs.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCategoria(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoRupturaCategoria(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// The last ruptura chart; its forwarding and its logging with null plus company id match
        /// its neighbours.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCliente(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
    int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoRupturaCliente(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdMarca, IdProduto, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// IdSubCategoria takes the place that the price charts give to IdMarca and IdProduto,
        /// followed by IdBandeira and IdCliente. Twelve arguments are forwarded in declared order.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrente(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira,
    int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoShareSelsaraConcorrente(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor, 
    IdRede, IdSubCategoria, IdBandeira,
    IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Same twelve arguments as SelectGraficoShareSelsaraConcorrente, in the same order and
        /// with the same column result.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteSubcategoria(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira,
    int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoShareSelsaraConcorrenteSubcategoria(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdSubCategoria, IdBandeira,
    IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes ten arguments and has no IdBandeira or IdCliente, so the dates follow
        /// IdSubCategoria directly in the repository call.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCanal(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria,
     DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoShareSelsaraConcorrenteCanal(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdSubCategoria,
    DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Back to the twelve-argument list, with IdBandeira and IdCliente between IdSubCategoria
        /// and the dates.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCliente(int IdEmpresa, int IdUsuario,
    int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira,
    int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoShareSelsaraConcorrenteCliente(IdEmpresa, IdUsuario,
        IdDiretoria, IdRegional, IdFilial, IdPromotor,
    IdRede, IdSubCategoria, IdBandeira,
    IdCliente, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - IdEmpresa" + IdEmpresa.ToString());
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// IdFormulario is a single int here and IdUsuario an array. The result is one totals DTO,
        /// not a list, and failures are not logged.
        /// </summary>
        public Retorno<TotalPrecoProdutoLojaDTO> SelectPrecoProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPrecoProdutoLojaDTO> retorno = new Retorno<TotalPrecoProdutoLojaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPrecoProdutoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same seven inputs as SelectPrecoProdutoLoja but returns a TotalPresencaProdutoLojaDTO.
        /// </summary>
        public Retorno<TotalPresencaProdutoLojaDTO> SelectPresencaProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPresencaProdutoLojaDTO> retorno = new Retorno<TotalPresencaProdutoLojaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPresencaProdutoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same signature shape as the two methods above, with its own totals DTO. The exception is
        /// discarded without logging.
        /// </summary>
        public Retorno<TotalEspacoLojaDTO> SelectEspacoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalEspacoLojaDTO> retorno = new Retorno<TotalEspacoLojaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectEspacoLoja(IdEmpresa, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Has no IdFormulario, so only six arguments go to the repository, starting with the
        /// IdRede array right after the company.
        /// </summary>
        public Retorno<TotalPromocaoLojaDTO> SelectPromocaoLoja(int IdEmpresa, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<TotalPromocaoLojaDTO> retorno = new Retorno<TotalPromocaoLojaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectPromocaoLoja(IdEmpresa, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Takes the caller as IdUsuarioLogado, followed by the scalar IdTipoCargo and IdFormulario
        /// before the three filter arrays. These four leading ints can be transposed without a
        /// compile error.
        /// </summary>
        public Retorno<AcordoBelbetixDTO> SelectDashAcordoNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<AcordoBelbetixDTO> retorno = new Retorno<AcordoBelbetixDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashAcordoNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                // The failure is not logged, unlike the agenda and price methods.
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same nine inputs as SelectDashAcordoNortalor, in the same order, but returns a pie-chart
        /// DTO.
        /// </summary>
        public Retorno<RetornoGraficoPizzaDTO> SelectDashPontoExtraNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoPizzaDTO> retorno = new Retorno<RetornoGraficoPizzaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashPontoExtraNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same inputs again; the result is a DashJustificativaBelbetixDTO, passed on as the
        /// repository returns it.
        /// </summary>
        public Retorno<DashJustificativaBelbetixDTO> SelectDashJustificativaNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DashJustificativaBelbetixDTO> retorno = new Retorno<DashJustificativaBelbetixDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashJustificativaNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// The last of this group with the nine-argument list. It returns a horizontal-column DTO,
        /// and failures are not logged.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectDashTempoLojaPorUsuarioNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectDashTempoLojaPorUsuarioNortalor(IdEmpresa, IdUsuarioLogado, IdTipoCargo, IdFormulario, IdRede, IdCliente, IdUsuario, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }

        /// <summary>
        /// Begins the PDVIdeal methods, which share one signature: company, caller IdUsuario, seven
        /// arrays ending with IdCanal and IdRede, then the dates. A failure in this method is not
        /// logged.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealMPDV(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPDVIdealMPDV(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Horizontal-column variant. Its failure text uses the report wording, while the other
        /// PDVIdeal methods that don't log use the chart wording.
        /// </summary>
        public Retorno<RetornoGraficoColunaDeitadoDTO> SelectGraficoPDVIdealMix(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDeitadoDTO> retorno = new Retorno<RetornoGraficoColunaDeitadoDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPDVIdealMix(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar relatório!";
            }

            return retorno;
        }
        /// <summary>
        /// Same eleven arguments as the other PDVIdeal methods; the column result comes from the
        /// repository unchanged.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealPontoExtra(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPDVIdealPontoExtra(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// Identical signature and result type to SelectGraficoPDVIdealMPDV and
        /// SelectGraficoPDVIdealPontoExtra, so only the method name selects the repository query.
        /// </summary>
        public Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealShare(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<RetornoGraficoColunaDTO> retorno = new Retorno<RetornoGraficoColunaDTO>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPDVIdealShare(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar gráfico!";
            }

            return retorno;
        }
        /// <summary>
        /// The only PDVIdeal method that records failures. It returns a list of pie-slice DTOs
        /// rather than a single chart DTO.
        /// </summary>
        public Retorno<List<SelectGraficoPizzaDTO>> SelectGraficoPDVIdealIPE(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<List<SelectGraficoPizzaDTO>> retorno = new Retorno<List<SelectGraficoPizzaDTO>>();

            try
            {
                retorno.Data = _graficosPesquisaRepositorio.SelectGraficoPDVIdealIPE(IdEmpresa, IdUsuario, IdRegional, IdFilial, IdUsuarios, IdCargo, IdCliente, IdCanal, IdRede, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                // Logs under the scalar IdUsuario rather than with the company id appended, as the
                // ranking methods at the top of the class do.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar share de gôndola por marca!";
            }

            return retorno;
        }
    }
}
