/*
 * Declares the WCF service contract for dashboard and chart data. Each member is an
 * [OperationContract], and each returns its payload inside the Retorno<T> envelope from
 * ZenraVel.Retornos, so every chart call has one result shape. Most operations take a company id,
 * a user id, some int[] filters and a DataInicio/DataTermino period. They return DTOs from the
 * QualeMex namespaces imported here. The contract declares no session mode and no initiating or
 * terminating operations, so the operations share no state and need no call order.
 */
using QualeMex.Graficos;
using ZenraVel.Retornos;
using QualeMex.Graficos.Selsara;
using System.ServiceModel;
using QualeMex.Sports;
using System.Collections.Generic;
using System;
using System.Data;

namespace BririRex.Web.Grafico
{
    /// <summary>
    /// WCF takes each operation name from the method name by default, so two members here cannot
    /// share a name unless the attribute gives an explicit Name. Renaming a method or one of its
    /// parameters changes the request message that existing clients build, because the default
    /// wrapped messages use the parameter names as element names.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebGrafico
    {
        /// <summary>
        /// Unlike most operations below, this one takes no arrays: only two ints and a free-form
        /// string tipo. The contract puts no limit on tipo, so any string can arrive, including
        /// null.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaHome(int idEmpresa, int idUsuario, string tipo);

        /// <summary>
        /// Has exactly the argument list and List&lt;GraficoLinhaDTO&gt; payload of
        /// SelectGraficoLinhaHome, so a client can render both results with one line-chart routine.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficoLinhaDTO>> SelectGraficoLinhaPesquisaHome(int idEmpresa, int idUsuario, string tipo);

        /// <summary>
        /// Takes the same idEmpresa, idUsuario and tipo as the following complement operation. A
        /// client that shows the chart and its complement makes two round trips with identical
        /// arguments. These parameter names are lower-camel, while most later operations use
        /// IdEmpresa and IdUsuario. Because names are element names on the wire, they cannot be
        /// changed in either direction without updating clients.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficoProgressoDTO>> SelectGraficoProgresso(int idEmpresa, int idUsuario, string tipo);
        /// <summary>
        /// Returns one ComplementoGraficoProgressoDTO rather than a list, so the client reads the
        /// value directly instead of iterating.
        /// </summary>
        [OperationContract]
        Retorno<ComplementoGraficoProgressoDTO> SelectComplementoGraficoProgresso(int idEmpresa, int idUsuario, string tipo);
        //GraficoAderenciaPasso
        [OperationContract]
        Retorno<List<SelectGraficoAderenciaPassoDTO>> SelectGraficoAderenciaPasso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        //GraficoCoaching
        [OperationContract]
        Retorno<SelectCoachingIndicadorClientesDTO> SelectCoachingIndicadorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Shares the thirteen-argument shape of every operation from SelectGraficoAderenciaPasso
        /// to SelectSharePorMarcaCategoria. That shape is the company and user ids, nine int[]
        /// filters from IdDiretoria to IdFormulario, then the period. All nine arrays have the same
        /// type, so a caller that passes two of them in swapped positions still compiles and
        /// silently filters on the wrong dimension.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealCoaching(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Takes exactly the arguments of SelectPorcentagemMetaRealCoaching; only the returned DTO
        /// type differs, so the two results need separate client-side binding.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectMetaRealCoachingSelsaraDTO>> SelectMetaRealCoachingSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        //GraficoPesquisa
        [OperationContract]
        Retorno<List<SelectPorcentagemMetaRealDTO>> SelectPorcentagemMetaRealPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Returns the same thirteen-argument filter result as its neighbours but typed as
        /// SelectRealizadoPorTipoPesquisaDTO. It is the one operation in this group with that DTO.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectRealizadoPorTipoPesquisaDTO>> SelectRealizadoPorTipoPesquisa(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Starts the five ranking operations that return List&lt;RankingPesquisaDTO&gt;. They have
        /// identical arguments and one DTO, so one client table can show any of them, and only the
        /// operation name picks the ranking.
        /// </summary>
        [OperationContract]
        Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same arguments and RankingPesquisaDTO list as the product ranking; only the operation
        /// called differs.
        /// </summary>
        [OperationContract]
        Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same ranking shape again. Like every ranking here, it takes no limit or page argument,
        /// so the contract leaves the row count to the implementation.
        /// </summary>
        [OperationContract]
        Retorno<List<RankingPesquisaDTO>> SelectRankRupturaPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Ranking in the same RankingPesquisaDTO shape. It and the next operation are the two
        /// ranking names starting with SelectRankAcaoPDV.
        /// </summary>
        [OperationContract]
        Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Identical to SelectRankAcaoPDV in arguments and result type; a caller switching between
        /// the two changes only the operation name.
        /// </summary>
        [OperationContract]
        Retorno<List<RankingPesquisaDTO>> SelectRankAcaoPDVPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Returns a list of SelectGraficoPizzaDTO for a pie chart. The same DTO is used later by
        /// SelectDashAppPizza and SelectGraficoPDVIdealIPE, so one pie renderer can serve all
        /// three.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectGraficoPizzaDTO>> SelectSharePorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Returns RetornoGraficoPizzaNiveisDTO items rather than the flat SelectGraficoPizzaDTO
        /// used by SelectSharePorMarca, even though both take the same thirteen arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<RetornoGraficoPizzaNiveisDTO>> SelectSharePorMarcaCategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        //DashboardCRM
        [OperationContract]
        Retorno<List<SelectAderenciaCoachingDTO>> SelectAderenciaCoaching(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// IdFilial comes second here, before the scalar IdUsuario, and the filters switch to
        /// IdRede, IdBandeira, IdCliente and IdUsuarios. In this signature IdUsuario is a single
        /// int and IdUsuarios is the array. Several later operations instead name an int[]
        /// IdUsuario, so the name alone does not tell whether a parameter is scalar.
        /// </summary>
        [OperationContract]
        Retorno<List<IndicadorGenericoDTO>> SelectIndicadorGenerico(int IdEmpresa, int[] IdFilial, int IdUsuario,
           int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Ends with a scalar IdTipoIndicador. This operation and the next three share one argument
        /// list (company, IdFilial array, user, period, IdTipoIndicador) and differ only in the
        /// chart DTO they return.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectPesquisaPorIndicadorColuna(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador);

        /// <summary>
        /// Same arguments as SelectPesquisaPorIndicadorColuna; returns a RetornoGraficoPizzaDTO,
        /// one object rather than a list.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectPesquisaCategoriaPorIndicador(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador);

        /// <summary>
        /// Same arguments again; returns RetornoGraficoColunaDeitadoDTO, the chart type most agenda
        /// operations below also return.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectPesquisaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador);

        /// <summary>
        /// Identical signature and result type to SelectPesquisaPorIndicadorColunaDeitado; only the
        /// operation name selects between them.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectPesquisaMediaPorIndicadorColunaDeitado(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador);
        /// <summary>
        /// The int[] IdUsuarios comes before the scalar IdUsuario here, the reverse of
        /// SelectIndicadorGenerico. Argument lists copied between the two must be reordered, even
        /// though both compile as written.
        /// </summary>
        [OperationContract]
        Retorno<RetornoIndicadoresSelsaraDTO> SelectIndicadoresSelsara(int IdEmpresa, int[] IdFilial, int[] IdUsuarios, int IdUsuario,
           DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// This returns the same DTO as SelectIndicadoresSelsara but takes a wider filter set. Both
        /// operations must keep returning that type, because clients may share code that reads it.
        /// </summary>
        [OperationContract]
        Retorno<RetornoIndicadoresSelsaraDTO> SelectIndicadoresAlbetec(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial,
        int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// IdUsuarioLogado is the scalar and IdUsuario is an int[] in this signature, the opposite
        /// of the naming in SelectIndicadorGenerico.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectUsuarioAtivosEmpresa(int IdEmpresa, int[] IdFilial, int IdUsuarioLogado, int[] IdUsuario);

        /// <summary>
        /// The only operation whose payload is a plain string, and it takes no user id, only
        /// company and period. The contract does not describe the string's format, so a client that
        /// parses it depends on what the implementation writes.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectHunterPorEmpresa (int IdEmpresa, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Most operations from here to SelectGraficoMetaReal share one shape: IdEmpresa, int[]
        /// IdFilial, int[] IdUsuario and the period, with no scalar user id.
        /// SelectGraficoEfetividadePesquisa is the exception; it takes a single int IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectAgendasPorcentagemEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same agenda shape as SelectAgendasPorcentagemEmpresa, but returns
        /// RetornoGraficoColunaDeitadoDTO instead of a column chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPlanejadasEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same agenda arguments and ColunaDeitado result; the name alone selects it.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasExecutadasPeriodoEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same agenda arguments and result type as the two operations above.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasHorasTrabalhadasEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same agenda shape. It and SelectAgendasPermanenciaLojaUsuario take identical arguments
        /// and differ only in the Empresa or Usuario suffix.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Identical signature and result type to SelectAgendasPermanenciaLojaEmpresa, so a client
        /// can switch between the two by operation name alone.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectAgendasPermanenciaLojaUsuario(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Check-in and check-out operations mirror each other: same agenda arguments and one
        /// RetornoGraficoPizzaDTO each.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectCheckInForaRaioEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Mirror of SelectCheckInForaRaioEmpresa with the same arguments and pie result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectCheckOutForaRaioEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Starts the lead operations, which keep the agenda argument shape. This one returns a
        /// column chart and the next two return pie charts.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectLeadsPorMes(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same lead arguments; returns a pie chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectLeadsPorTipoFase(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same lead arguments and pie result as SelectLeadsPorTipoFase.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectLeadsPorTipoOrigem(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same lead arguments; returns RetornoGraficoColunaDeitadoDTO, the only lead operation
        /// with that type.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectLeadsPorUsuario(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same agenda arguments; returns a pie chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectHistoricoLeadsPorAtividade(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Keeps the agenda arguments but returns RetornoGraficoLinhaDTO. It is the only operation
        /// in the agenda and lead set that returns a line chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoLinhaDTO> SelectAgendasPorcentagemFilialEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
           DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Unlike the operations around it, IdUsuario here is a single int, so this call cannot
        /// take a list of users the way its neighbours do.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoEfetividadePesquisa(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Back to the agenda shape with an int[] IdUsuario; returns a column chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectAgendasPorcentagemSemanal(int IdEmpresa, int[] IdFilial, int[] IdUsuario,
          DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Takes company, branch array, user array and period on one line; it is the last operation
        /// with the agenda shape.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoMetaReal(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same argument list as SelectGraficoEfetividadePesquisa, including the scalar IdUsuario,
        /// and the same column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectEfetividadePesquisasUsuario(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino);

        #region Coaching e Share

        /// <summary>
        /// In both operations of this region IdUsuario comes before IdEmpresa, the reverse of most
        /// operations, and IdCargo is a single int after the period. Both leading parameters are
        /// plain ints, so swapping them at a call site compiles and sends each id where the other
        /// is expected.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectCoachingMediaPromotor(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional,DateTime DataInicio, DateTime DataTermino, int IdCargo);

        /// <summary>
        /// Same argument order as SelectCoachingMediaPromotor, user id first and IdCargo last.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoSharePeriodo(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional, DateTime DataInicio, DateTime DataTermino, int IdCargo);
        #endregion
        #region Dashboard Preço

        /// <summary>
        /// Prices by branch; returns RetornoGraficoLinhaDTO. The price operations filter by
        /// IdDiretoria, IdRegional, IdFilial and IdPromotor, then IdRede, IdMarca and IdProduto.
        /// Some add IdBandeira and IdCliente just before the period, so their argument counts are
        /// eleven or thirteen.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoLinhaDTO> SelectGraficoPrecoFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The thirteen-argument form, with IdBandeira and IdCliente after IdProduto.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Eleven-argument form without the store filters; a client reusing the cliente argument
        /// list must drop the last two arrays.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Thirteen-argument form again, same as SelectGraficoPrecoCliente.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoModaMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Thirteen-argument form; same result type as the other cliente variants.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Thirteen-argument form; differs from SelectGraficoPrecoClienteMarca only by the
        /// operation name.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPrecoClienteProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);
        #endregion

        #region DashApp
        /// <summary>
        /// DashApp operations take a single DataReferencia date instead of a start and end pair, so
        /// they cannot be queried over an arbitrary range through this contract.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectGraficoPizzaDTO>> SelectDashAppPizza(int IdEmpresa, DateTime DataReferencia, int IdUsuario);
        /// <summary>
        /// Same three arguments as SelectDashAppPizza; returns a GraficoColunaNivelDTO list.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficoColunaNivelDTO>> SelectDashAppPorCargo(int IdEmpresa, DateTime DataReferencia, int IdUsuario);
        #endregion

        #region Dashboard

        #region Gráfico Gestão

        /// <summary>
        /// The stock and rupture operations in this region take exactly the eleven-argument list of
        /// SelectGraficoPrecoFilial, with no store filters. The branch variants return line charts.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoLinhaDTO> SelectGraficoEstoqueFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments; returns a column chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments and column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoEstoqueProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Rupture by branch; like the stock branch chart, it returns RetornoGraficoLinhaDTO.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoLinhaDTO> SelectGraficoRupturaFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments, but the result is a pie chart, the only non-column, non-line type
        /// in this region.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectGraficoRupturaCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments; column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments; column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments as the other rupture charts. It takes no IdBandeira or IdCliente
        /// array despite grouping by client.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoRupturaCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The share operations replace IdMarca and IdProduto with one int[] IdSubCategoria, then
        /// add IdBandeira and IdCliente, giving twelve arguments.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same twelve arguments as SelectGraficoShareSelsaraConcorrente.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteSubcategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Drops IdBandeira and IdCliente, so it has ten arguments; the other three share
        /// operations take twelve.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria,
            DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Twelve-argument form, identical to the first share operation.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoShareSelsaraConcorrenteCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente,
            DateTime DataInicio, DateTime DataTermino);

        #endregion
        #region Gráfico PDV Ideal
        /// <summary>
        /// PDV Ideal chart operations put int[] IdCargo first among the filters, then IdRegional,
        /// IdFilial, IdPromotor and IdFormulario, and return List&lt;GraficosChatsJsDTO&gt;.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRegional(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments and result type as SelectGraficoPDVIdealRegional.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments and result type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealRede(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments and result type as the PDV Ideal charts, though its name starts with
        /// SelectMetaReal.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments and result type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealCliente(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments as SelectMetaRealPdvIdeal and the same list type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectMetaRealPdvIdealGauge(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        #endregion
        #region Redes

        /// <summary>
        /// Returns List&lt;JustificativaDashDTO&gt; grid rows rather than chart data. The manager
        /// and coordinator variants below return the same type.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGrid(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        #endregion
        #region Gerente filial ou gestao
        /// <summary>
        /// Same nine arguments and result as SelectPDVIdealRedeGrid.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeGerenteFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        #endregion
        #region Coordenadores
        /// <summary>
        /// A single int IdSuperior takes the slot where the other two variants take int[]
        /// IdPromotor, so this call covers one superior at a time.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectPDVIdealRedeCoordenador(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        #endregion

        #region Promotor e PROMOTOR TRADE
        /// <summary>
        /// Filters only by regional, branch and form; there is no IdCargo or IdPromotor here.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoGaugeAgendaMetaReal(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// The facilities variant appends IdPredio, IdAmbiente and IdEmpresas after the period, so
        /// DataTermino is no longer the last argument.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas);

        /// <summary>
        /// An int valorTipo comes before IdEmpresa. This operation and the ZalraLor charts that
        /// follow share this leading argument, and the contract places no range on it.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaReal(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same arguments as SelectGraficoEvolucaoAgendaMetaReal but returns one
        /// GraficosChartsJSColunaDTO instead of a list.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoProdutividadeZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same arguments and single column result as the operation above.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoBotijaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same arguments and single column result.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoQuantitativoCaminhaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same arguments and single column result.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoAbsenteismoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Takes no arguments at all. Company, user and period cannot be passed through this
        /// contract, so every caller sends the same request.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoExposicaoZalraLor();
        /// <summary>
        /// Back to the valorTipo-first argument list with a single column result.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoCurvaExposicaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Evolution with facilities filters: the valorTipo-first list with IdPredio and IdAmbiente
        /// appended after the period.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealFacilities(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente);

        /// <summary>
        /// No valorTipo here. The filters are regional, branch, IdRede, IdBandeira, IdCliente,
        /// IdCargo and IdUsuarios.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoEvolucaoAgendaMetaRealUF(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Takes only company and user, with no period.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoUsuarioSemAssinaturaEPI(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Returns List&lt;EventoCalendarioDTO&gt; calendar events rather than chart series, with
        /// the same nine arguments as the PDV Ideal charts.
        /// </summary>
        [OperationContract]
        Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaReal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same as SelectCalendarioMetaReal with IdPredio and IdAmbiente appended after the period.
        /// </summary>
        [OperationContract]
        Retorno<List<EventoCalendarioDTO>> SelectCalendarioMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente);
        #endregion

        /// <summary>
        /// Seven arguments: company, user, regional, branch, form and period; returns grid rows.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectJustificativaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// IdFacilitiesCronograma, IdPredio and IdAmbiente come before the period here. In
        /// SelectIndicadoresFacilitiesDash below, IdPredio and IdAmbiente come after it, so the two
        /// calls cannot share one argument list.
        /// </summary>
        [OperationContract]
        Retorno<List<FacilitiesDashDTO>> SelectFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, int[] IdPredio, int[] IdAmbiente, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Returns one IndicadoresFacilitiesDashDTO. IdPredio, IdAmbiente and IdEmpresas follow the
        /// period, unlike in SelectFacilitiesDash.
        /// </summary>
        [OperationContract]
        Retorno<IndicadoresFacilitiesDashDTO> SelectIndicadoresFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas);

        /// <summary>
        /// Has exactly the argument list of SelectIndicadoresAlbetec: nine arrays, then the scalar
        /// IdUsuario, then the period.
        /// </summary>
        [OperationContract]
        Retorno<List<LojasVisitadasDTO>> SelectLojasVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Identical arguments and List&lt;LojasVisitadasDTO&gt; result to SelectLojasVisitadas, so
        /// a client can fill both lists from one filter set.
        /// </summary>
        [OperationContract]
        Retorno<List<LojasVisitadasDTO>> SelectLojasNaoVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// The scalar IdUsuario comes second here, not after IdUsuarios as in SelectLojasVisitadas.
        /// It takes no IdDiretoria.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashFendaren(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial,
            int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Seven-argument hierarchy form with the same rows type as the other hierarchy operations.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// The subordinate variant takes a scalar IdSuperior and drops the regional and branch
        /// filters, keeping only form and period.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Twelve arguments, with the scalar IdUsuario second and the int[] IdUsuarios as the last
        /// array.
        /// </summary>
        [OperationContract]
        Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExterna(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same twelve arguments and AderenciaSolicitacaoExternaDTO list as the operation above;
        /// only the name differs.
        /// </summary>
        [OperationContract]
        Retorno<List<AderenciaSolicitacaoExternaDTO>> SelectAderenciaSolicitacaoExternaCubos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Facilities hierarchy adds IdFacilitiesCronograma before the period and IdPredio,
        /// IdAmbiente and IdEmpresas after it.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma,
         DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas);
        /// <summary>
        /// Subordinate facilities variant: scalar IdSuperior, form, period, then IdEmpresas last.
        /// </summary>
        [OperationContract]
        Retorno<List<JustificativaDashDTO>> SelectMetaRealHierarquiaFacilitiesDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas);
        /// <summary>
        /// Only company, user and period, with no filter arrays.
        /// </summary>
        [OperationContract]
        Retorno<List<MetaRealClienteDTO>> SelectMetaRealCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Like SelectMetaRealCliente plus an int[] IdEmpresas after the period.
        /// </summary>
        [OperationContract]
        Retorno<List<MetaRealFacilitiesDTO>> SelectMetaRealFacilities(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas);
        /// <summary>
        /// Same nine PDV Ideal arguments and chart list type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPDVIdealGeral(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// In the store operations IdFormulario is a single int, not an array, and there is no
        /// scalar user id; IdUsuario here is an int[].
        /// </summary>
        [OperationContract]
        Retorno<TotalPrecoProdutoLojaDTO> SelectPrecoProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments as SelectPrecoProdutoLoja, with its own total DTO.
        /// </summary>
        [OperationContract]
        Retorno<TotalPresencaProdutoLojaDTO> SelectPresencaProdutoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments, with its own total DTO.
        /// </summary>
        [OperationContract]
        Retorno<TotalEspacoLojaDTO> SelectEspacoLoja(int IdEmpresa, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same as the store operations above but without IdFormulario, so it has six arguments.
        /// </summary>
        [OperationContract]
        Retorno<TotalPromocaoLojaDTO> SelectPromocaoLoja(int IdEmpresa, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// This operation and the next three take two scalars, IdUsuarioLogado and IdTipoCargo,
        /// after the company id, then a single int IdFormulario before the arrays.
        /// </summary>
        [OperationContract]
        Retorno<AcordoBelbetixDTO> SelectDashAcordoNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments; returns a pie chart.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoPizzaDTO> SelectDashPontoExtraNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments; returns one DashJustificativaBelbetixDTO.
        /// </summary>
        [OperationContract]
        Retorno<DashJustificativaBelbetixDTO> SelectDashJustificativaNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same nine arguments; returns RetornoGraficoColunaDeitadoDTO.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectDashTempoLojaPorUsuarioNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Only company and user; returns typed rows.
        /// </summary>
        [OperationContract]
        Retorno<List<EPINaoAssinadoDTO>> SelectEPINaoAssinadoDash(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes the same two arguments as SelectEPINaoAssinadoDash but returns an ADO.NET DataSet,
        /// the only use of System.Data in this contract. A DataSet serialises with its schema, so
        /// the client receives tables and column definitions rather than a typed DTO.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectEPINaoAssinadoExcel(int IdEmpresa, int IdUsuario);

        #endregion

        #region Dash PDV Ideal

        /// <summary>
        /// The Dash PDV Ideal operations take IdRegional, IdFilial, IdUsuarios and IdCargo, then
        /// IdCliente, IdCanal and IdRede, and the period. All five use the same eleven arguments.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealMPDV(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same eleven arguments; returns RetornoGraficoColunaDeitadoDTO.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDeitadoDTO> SelectGraficoPDVIdealMix(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same eleven arguments; column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealPontoExtra(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same eleven arguments; column result.
        /// </summary>
        [OperationContract]
        Retorno<RetornoGraficoColunaDTO> SelectGraficoPDVIdealShare(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same eleven arguments; returns a pie list in the SelectGraficoPizzaDTO shape.
        /// </summary>
        [OperationContract]
        Retorno<List<SelectGraficoPizzaDTO>> SelectGraficoPDVIdealIPE(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// The IS indicator operations share a seven-argument list (company, user, IdUsuarios,
        /// IdCliente, IdCargo, period), but each returns a different DTO type.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISTiposRelatorio(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments; returns IndicadoresISPresencialRemotoDTO.
        /// </summary>
        [OperationContract]
        Retorno<IndicadoresISPresencialRemotoDTO> SelectIndicadorISPresencialRemoto(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments; returns IndicadoresISStatusCheckInDTO.
        /// </summary>
        [OperationContract]
        Retorno<IndicadoresISStatusCheckInDTO> SelectIndicadorISStatusCheckIn(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments; returns a line chart DTO, the only IS indicator that does.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSLinhaDTO> SelectIndicadorISAdvisorTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// Same seven arguments; returns a column chart.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectIndicadorISEscolaTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        /// <summary>
        /// The period comes right after the user id, before the arrays. Predio is an int[] and
        /// QrCode a string[], and the list ends with TipoCronograma, a string Grupo and
        /// TipoGrafico. Int32 and int are the same type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTratamentoPiso(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, Int32 TipoCronograma, string Grupo, int TipoGrafico);
        /// <summary>
        /// Like SelectGraficoTratamentoPiso, but an int[] IdEmpresas replaces Grupo and TipoGrafico
        /// after TipoCronograma.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramada(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, Int32 TipoCronograma, int[] IdEmpresas);
        /// <summary>
        /// Same as SelectGraficoTarefaProgramada without IdEmpresas, ending at TipoCronograma.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaPorCubo(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, Int32 TipoCronograma);
        /// <summary>
        /// Drops the client, role and user arrays, keeping only Predio, QrCode and TipoCronograma
        /// after the period.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExterna(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, Int32 TipoCronograma);
        /// <summary>
        /// A scalar TipoLimpeza sits between the period and Predio, and there is no TipoCronograma;
        /// IdEmpresas is last.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpeza(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas);
        /// <summary>
        /// The order operations share eight arguments: company, user, period, then IdCliente,
        /// IdFamilia, IdProduto and IdUsuarios.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments as SelectGraficoPedidoRealSupervisor.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight order arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoRealVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight order arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPedidoVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight order arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoMetaRealizadoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight order arguments and chart list type.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);
        /// <summary>
        /// Facilities activity: regional, branch, role and users before the period, then IdPredio
        /// and IdAmbiente after it.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoAtividadeRealizadaFacilites(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente);

        /// <summary>
        /// The user, client and role arrays come before the period, and IdPredio, IdAmbiente and
        /// IdEmpresas come after it.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilites(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas);

        /// <summary>
        /// Identical arguments and result type to SelectTempoAtendimentoFacilites.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectTempoAtendimentoFacilitesJustificativa(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas);

        /// <summary>
        /// The representatividade operations lead with IdHierarquia and a lower-camel idEmpresa.
        /// They take no scalar user id, filter users with int[] IdUsuarioRel, and take an int
        /// TipPainelVenda before the period.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments as the operation above.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments; Reais and non-Reais operations come in matching pairs.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Superior variant with the same ten arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeReaisGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Same ten arguments; last of the eight representatividade operations.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoRepresentatividadeGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Uses the representatividade argument list, not the eight-argument order list.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoCoberturaVendedor(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Back to the eight-argument order list.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoPositivacaoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// The trade operations use the eight-argument order list as well.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRuptura(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments as SelectGraficoTradeRuptura.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeRupturaCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShare(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradeShareCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtra(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// Same eight arguments.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTradePontoExtraCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios);

        /// <summary>
        /// The three Metros operations have exactly the arguments of
        /// SelectGraficoTarefaProgramadaPorCubo, SelectGraficoSolicitacaoExterna and
        /// SelectGraficoTarefaProgramadaTipoLimpeza, in that order.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, Int32 TipoCronograma);
        /// <summary>
        /// Same arguments as SelectGraficoSolicitacaoExterna.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoSolicitacaoExternaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, Int32 TipoCronograma);
        /// <summary>
        /// Same arguments as SelectGraficoTarefaProgramadaTipoLimpeza, including IdEmpresas last.
        /// </summary>
        [OperationContract]
        Retorno<List<GraficosChatsJsDTO>> SelectGraficoTarefaProgramadaTipoLimpezaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas);

        #endregion

        #region Dashboard Quantidades e Inadimplentes
        /// <summary>
        /// Only company and user, with no period or filters.
        /// </summary>
        [OperationContract]
        Retorno<List<RetornoIndicadorSimplesQtdDTO>> SelectDashboardQtdDorvolix(int IdEmpresa, int IdUsuario);
        /// <summary>
        /// The DTO is written with its full namespace because QualeMex.Graficos.Dorvolix is not
        /// among the using directives.
        /// </summary>
        [OperationContract]
        Retorno<List<QualeMex.Graficos.Dorvolix.IndicadorInadimplenteDTO>> SelectDashboardInadimpletesDorvolix(int IdEmpresa, int IdUsuario);
        #endregion

        #region Avaliação Pesquisa
        /// <summary>
        /// The DTO is fully qualified because QualeMex.Graficos.Garsator is not imported. The
        /// arguments match the IS indicator list.
        /// </summary>
        [OperationContract]
        Retorno<List<QualeMex.Graficos.Garsator.GraficosChartsJSColunaFilialDTO>> SelectIndicadorAvaliacaoPesquisaGarsator(int IdEmpresa, int IdUsuario, int[] IdUsuarios,
           int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino);
        #endregion

        #region Processos
        /// <summary>
        /// A scalar int Tipo comes before IdEmpresa. The evolution and time operations share all
        /// ten arguments.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoEvolucaoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        /// <summary>
        /// Identical arguments and column result to SelectGraficoEvolucaoProcessoDiaSemanaMes.
        /// </summary>
        [OperationContract]
        Retorno<GraficosChartsJSColunaDTO> SelectGraficoTempoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino);

        #endregion

        #region SPORT
        /// <summary>
        /// IdAluno replaces the company and user ids. IdTipoIndicadorPerformance is an int?, so
        /// clients may send null and the service receives no indicator type.
        /// </summary>
        [OperationContract]
        Retorno<GraficoPolarDTO> SelectGraficoPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance);
        /// <summary>
        /// Same arguments as SelectGraficoPerformanceAlunoApp, nullable indicator included; returns
        /// a list instead of one polar chart.
        /// </summary>
        [OperationContract]
        Retorno<List<ProcGraficoPerformanceAlunoAppDTO>> SelectIndicadoresPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance);
        /// <summary>
        /// Takes only IdAluno.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoTabPerformanceDTO>> SelectTabsPerformanceAluno(int IdAluno);
        #endregion
    }
}
