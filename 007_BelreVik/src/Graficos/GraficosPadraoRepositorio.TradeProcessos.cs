/*
 * Runs stored procedures that return chart and dashboard rows, and hands the rows back either as
 * DTO lists or reshaped into label-and-dataset chart objects. Every method first rebuilds the
 * shared ListaParametros field from its arguments, passes it with a procedure name to
 * ExecuteDataTable, and maps the resulting table through Geral.ToList. Because that field is
 * replaced on each call, a query's parameters last only until the next query on the same
 * repository instance; the inadimplentes dashboard runs its per-row queries only after its outer
 * query has returned. Rows grouped by Filial and the day/week/month results both go through
 * ObterGraficosChartsPorFilial, which pivots Data, Nome and Valor rows into one dataset per Data.
 * The student performance rows are pivoted into a polar chart, one dataset per indicator type.
 */
using QualeMex.Graficos;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using SydeRo;
using System.Data;
using BelreVik.Graficos;
using QualeMex.Graficos.Dorvolix;
using QualeMex.Graficos.Garsator;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Each filter array is either turned into one string by Geral.ConvertIntArrayToString or,
        /// when null, given to a null-valued SqlParameter. SqlClient leaves out a parameter whose
        /// Value is null, so the procedure uses its own default for that filter. An empty array is
        /// not null, so it is still converted and sent. Every trade method below repeats this
        /// pattern with the same eight inputs.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPositivacaoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            // A fresh list replaces whatever the previous call left in the shared field, so
            // parameters from an earlier chart never carry over into this one.
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // The procedure name matches the method name. Geral.ToList maps the returned DataTable
            // rows into GraficosChatsJsDTO, so the procedure's result must fit that DTO.
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPositivacaoPedido", this.ListaParametros));
        }

        /// <summary>
        /// Same eight parameters and null handling as SelectGraficoPositivacaoPedido; only the
        /// procedure called differs.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradeRuptura(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradeRuptura", this.ListaParametros));
        }

        /// <summary>
        /// Inputs are identical to SelectGraficoTradeRuptura; any difference in the returned rows
        /// comes from the SelectGraficoTradeRupturaCliente procedure alone.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradeRupturaCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradeRupturaCliente", this.ListaParametros));
        }

        /// <summary>
        /// Same parameter set and null rule as the other trade charts, sent to
        /// SelectGraficoTradeShare.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradeShare(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradeShare", this.ListaParametros));
        }

        /// <summary>
        /// Same inputs as SelectGraficoTradeShare; only the procedure name changes.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradeShareCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradeShareCliente", this.ListaParametros));
        }

        /// <summary>
        /// Same parameter set and null rule as the other trade charts, sent to
        /// SelectGraficoTradePontoExtra.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradePontoExtra(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradePontoExtra", this.ListaParametros));
        }

        /// <summary>
        /// Same inputs as SelectGraficoTradePontoExtra; only the procedure name changes.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTradePontoExtraCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            this.ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTradePontoExtraCliente", this.ListaParametros));
        }

        /// <summary>
        /// Unlike the trade charts, this one also filters by Predio and QrCode. QrCode is a string
        /// array, so it goes through Geral.ConvertStringArrayToString rather than the int variant.
        /// TipoCronograma is a plain int, so it is always sent and never falls back to a procedure
        /// default.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTarefaProgramadaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            this.ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTarefaProgramadaMetros", this.ListaParametros));
        }

        /// <summary>
        /// Predio and QrCode are the only list filters here. No client, cargo or user lists exist
        /// on this method, so SelectGraficoSolicitacaoExternaMetros never receives those parameters
        /// from it.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoSolicitacaoExternaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int TipoCronograma)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            this.ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            this.ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoSolicitacaoExternaMetros", this.ListaParametros));
        }

        /// <summary>
        /// TipoLimpeza is a required int and is always sent. IdEmpresas is an optional list that
        /// sits alongside the single IdEmpresa; when null it is left out like the other null
        /// filters.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTarefaProgramadaTipoLimpezaMetros(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@TipoLimpeza", TipoLimpeza));
            this.ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            this.ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTarefaProgramadaTipoLimpezaMetros", this.ListaParametros));
        }

        /// <summary>
        /// Only the company and the user are passed. The rows are mapped into
        /// RetornoIndicadorSimplesQtdDTO as returned.
        /// </summary>
        public List<RetornoIndicadorSimplesQtdDTO> SelectDashboardQtdDorvolix(int IdEmpresa, int IdUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<RetornoIndicadorSimplesQtdDTO>(ExecuteDataTable("SelectDashboardQtdDorvolix", this.ListaParametros));
        }

        /// <summary>
        /// Two-level load: the first procedure call returns the inadimplente rows, then each row
        /// gets its Boletos from a further call. A result of n rows therefore costs n + 1 procedure
        /// calls.
        /// </summary>
        public List<IndicadorInadimplenteDTO> SelectDashboardInadimpletesDorvolix(int IdEmpresa, int IdUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // @TpProcesso 1 selects the list mode of the shared procedure; the boleto lookup below
            // calls the same procedure with 2. Both are non-zero int literals, so they bind to
            // SqlParameter(string, object). A literal 0 would convert implicitly to SqlDbType and
            // pick the type constructor instead.
            this.ListaParametros.Add(new SqlParameter("@TpProcesso", 1));
            var ret = Geral.ToList<IndicadorInadimplenteDTO>(ExecuteDataTable("SelectDashboardInadimpletesDorvolixJoaquim", this.ListaParametros));

            // With an empty result no per-row queries run, and the empty list is returned
            // unchanged.
            if (ret != null && ret.Count > 0)
            {
                for (int i = 0; i < ret.Count; i++)
                {
                    // This call overwrites ListaParametros, but that does not affect the outer
                    // result because its ExecuteDataTable has already finished. ret[i].Id is
                    // passed as IdAluno, so the row Id must be the key the procedure expects in
                    // mode 2.
                    ret[i].Boletos = SelectDashboardInadimpletesBoletoDorvolix(IdEmpresa, IdUsuario, ret[i].Id);
                }
            }
            return ret;
        }

        private List<IndicadorInadimplenteBoletoDTO> SelectDashboardInadimpletesBoletoDorvolix(int IdEmpresa, int IdUsuario, int IdAluno)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@TpProcesso", 2));
            this.ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            return Geral.ToList<IndicadorInadimplenteBoletoDTO>(ExecuteDataTable("SelectDashboardInadimpletesDorvolixJoaquim", this.ListaParametros));
        }

        /// <summary>
        /// Produces one column chart per Filial. The filters are of the same kind as in the trade
        /// methods, but the result is a list of per-branch charts rather than the raw rows.
        /// </summary>
        public List<GraficosChartsJSColunaFilialDTO> SelectIndicadorAvaliacaoPesquisaGarsator(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Accumulator for the per-branch charts. It stays empty when the procedure returns no
            // rows, so callers then get an empty list rather than null.
            List<GraficosChartsJSColunaFilialDTO> graficoTempoAtendimentoGarsatorDTOs = new List<GraficosChartsJSColunaFilialDTO>();

            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The rows come back as GraficoTempoAtendimentoGarsatorDTO and are regrouped here
            // before being returned.
            List<GraficoTempoAtendimentoGarsatorDTO> resp = Geral.ToList<GraficoTempoAtendimentoGarsatorDTO>(ExecuteDataTable("SelectIndicadorAvaliacaoPesquisaGarsator", this.ListaParametros));
            // Checking Count first keeps the resp[0] access below from throwing on an empty
            // result.
            if (resp.Count > 0)
            {
                // Sorting by Filial makes each branch's rows contiguous, and the single-pass
                // grouping below depends on that. OrderBy is stable, so rows keep the procedure's
                // order within a branch. Rows with a null Filial sort first.
                resp = resp.OrderBy(l => l.Filial).ToList();
                // Seeds the current group with the first branch, so the first row always joins the
                // list instead of triggering a flush.
                string filialAnterior = resp[0].Filial;

                List<GraficoTempoAtendimentoGarsatorDTO> list = new List<GraficoTempoAtendimentoGarsatorDTO>();
                foreach (GraficoTempoAtendimentoGarsatorDTO item in resp)
                {
                    // String == compares by value and treats two nulls as equal, so rows with a
                    // null Filial form one group of their own.
                    if (item.Filial == filialAnterior)
                    {
                        list.Add(item);
                    }
                    else
                    {
                        // A change of Filial closes the previous group. It is charted and stored
                        // under filialAnterior, the branch the collected rows belong to, before
                        // the state moves on. Example: Filial values A, A, B produce A's two-row
                        // chart here when B is reached, and B's chart after the loop.
                        GraficosChartsJSColunaDTO graficosChartJSDTO = ObterGraficosChartsPorFilial(list);
                        GraficosChartsJSColunaFilialDTO graficosChartJSPorFilialDTO = new GraficosChartsJSColunaFilialDTO() {
                            Filial = filialAnterior,
                            GraficosCharts = graficosChartJSDTO
                        };
                        graficoTempoAtendimentoGarsatorDTOs.Add(graficosChartJSPorFilialDTO);

                        // The new group starts with the current row, so that row is not dropped
                        // when the branch switches.
                        list = new List<GraficoTempoAtendimentoGarsatorDTO>() { item };
                        filialAnterior = item.Filial;
                    }
                }
                // Flushes the last branch, which the loop never closes because no later Filial
                // change follows it. Every row is added to some list, so this one holds at least
                // one row whenever resp was non-empty.
                if (list.Count > 0)
                {
                    GraficosChartsJSColunaDTO graficosChartJSDTO = ObterGraficosChartsPorFilial(list);
                    GraficosChartsJSColunaFilialDTO graficosChartJSPorFilialDTO = new GraficosChartsJSColunaFilialDTO()
                    {
                        Filial = filialAnterior,
                        GraficosCharts = graficosChartJSDTO
                    };
                    graficoTempoAtendimentoGarsatorDTOs.Add(graficosChartJSPorFilialDTO);
                }
            }
            return graficoTempoAtendimentoGarsatorDTOs;
        }

        /// <summary>
        /// Column chart of one branch's rows: one category per distinct Nome and one series per
        /// distinct Data, as in SelectTempoAtendimentoFacilitesJustificativa. A (Data, Nome) pair
        /// with no row is charted as 0.
        /// </summary>
        private GraficosChartsJSColunaDTO ObterGraficosChartsPorFilial(List<GraficoTempoAtendimentoGarsatorDTO> lista)
        {
            // An empty input produces empty labels and a zero-length data array, not an exception.
            GraficosChartsJSColunaDTO grafico = new GraficosChartsJSColunaDTO();

            grafico.labels = lista.Select(s => s.Nome).Distinct().ToArray();
            // The array is sized from a separate distinct count of Data, so that i, which advances
            // once per distinct Data in the loop below, stays within bounds.
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[lista.Select(s => s.Data).Distinct().Count()];
            int i = 0;
            // Example: the rows (Jan, X, 5), (Jan, Y, 3) and (Feb, X, 7) give the labels X and Y
            // and two series, Jan with [5, 3] and Feb with [7, 0]. The 0 comes from FirstOrDefault
            // on the missing (Feb, Y) pair.
            foreach (var data in lista.Select(s => s.Data).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = data;
                decimal[] valores = new decimal[grafico.labels.Count()];
                int j = 0;
                foreach (var label in grafico.labels)
                {
                    // Each value comes from a fresh scan of the whole list, so the cost grows with
                    // series × labels × rows. When several rows share a Data and a Nome, only the
                    // first one's Valor is charted.
                    valores[j] = lista.Where(w => w.Data == data && w.Nome == label).Select(s => s.Valor).FirstOrDefault();
                    j++;
                }
                grafico.data[i].data = valores;
                // Border and background both take the Cor of the first row with this Data. A
                // series is therefore drawn in one color even if later rows carry other colors.
                grafico.data[i].borderColor = lista.Where(w => w.Data == data).Select(s => s.Cor).FirstOrDefault();
                grafico.data[i].backgroundColor = lista.Where(w => w.Data == data).Select(s => s.Cor).FirstOrDefault();
                i++;
            }
            return grafico;
        }

        #region Processos por dia, semana e mês

        /// <summary>
        /// Evolution of the processes grouped by Tipo (day, week or month, decided by the
        /// procedure); one series per distinct Data and one category per distinct Nome.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectGraficoEvolucaoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // Wrapper that only fixes the procedure name; parameter building and reshaping happen
            // in SelectGraficoProcessoDiaSemanaMes.
            return SelectGraficoProcessoDiaSemanaMes("SelectGraficoEvolucaoProcessoDiaSemanaMes", Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
        }

        /// <summary>
        /// Time spent on the processes, with the same filters and grouping as
        /// SelectGraficoEvolucaoProcessoDiaSemanaMes.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectGraficoTempoProcessoDiaSemanaMes(int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // Same wrapper shape as the evolution chart; only the procedure name differs.
            return SelectGraficoProcessoDiaSemanaMes("SelectGraficoTempoProcessoDiaSemanaMes", Tipo, IdEmpresa, IdUsuario, IdDiretoria, IdRegional, IdFilial, IdCargo, IdUsuarios, DataInicio, DataTermino);
        }

        /// <summary>
        /// Shared by the evolution and time charts, with the procedure name as the only difference.
        /// Tipo is a plain int, so it always reaches the procedure; the array filters follow the
        /// usual rule of leaving out null values.
        /// </summary>
        private GraficosChartsJSColunaDTO SelectGraficoProcessoDiaSemanaMes(string procedure, int Tipo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@Tipo", Tipo));
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            this.ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            this.ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Rows are read into GraficoTempoAtendimentoGarsatorDTO, so both procedures must
            // return rows that fit it. The pivot reads the Nome, Data, Valor and Cor of that DTO.
            List<GraficoTempoAtendimentoGarsatorDTO> lista = Geral.ToList<GraficoTempoAtendimentoGarsatorDTO>(ExecuteDataTable(procedure, this.ListaParametros));

            // Unlike the Garsator indicator, the rows are not split by Filial; the whole result
            // becomes a single chart.
            return ObterGraficosChartsPorFilial(lista);
        }

        #endregion

        #region Performance do aluno

        /// <summary>
        /// The student's indicator values; a null IdTipoIndicadorPerformance is not sent, so the
        /// procedure's default applies.
        /// </summary>
        public List<QualeMex.Sports.ProcGraficoPerformanceAlunoAppDTO> SelectIndicadoresPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            this.ListaParametros.Add(new SqlParameter("@IdTipoIndicadorPerformance", IdTipoIndicadorPerformance));

            // The rows come back as mapped. SelectGraficoPerformanceAlunoApp builds its polar
            // chart from this same list.
            return Geral.ToList<QualeMex.Sports.ProcGraficoPerformanceAlunoAppDTO>(ExecuteDataTable("SelectGraficoPerformanceAlunoApp", this.ListaParametros));
        }

        /// <summary>
        /// Polar chart of the same rows: one label per distinct indicator and one dataset per
        /// indicator type, whose values line up with the labels (0 where a type has no value).
        /// </summary>
        public GraficoPolarDTO SelectGraficoPerformanceAlunoApp(int IdAluno, int? IdTipoIndicadorPerformance)
        {
            // The chart is built from the rows of the list query rather than from a separate
            // procedure, so both methods take the same inputs.
            var lista = SelectIndicadoresPerformanceAlunoApp(IdAluno, IdTipoIndicadorPerformance);

            GraficoPolarDTO grafico = new GraficoPolarDTO();
            grafico.labels = lista.Select(s => s.Indicador).Distinct().ToArray();
            // GroupBy yields groups in the order their keys first appear in the rows, so the
            // datasets follow that order. Each dataset's label and color come from its group's
            // first row. If a type has several rows for one indicator, only the first Valor is
            // used.
            grafico.data = lista.GroupBy(g => g.IdTipoIndicadorPerformance).Select(tipo => new datasetsPolarDTO()
            {
                label = tipo.First().Descricao,
                data = grafico.labels.Select(label => (decimal)tipo.Where(w => w.Indicador == label).Select(s => s.Valor).FirstOrDefault()).ToArray(),
                backgroundColor = tipo.First().Cor
            }).ToArray();

            return grafico;
        }

        #endregion
    }
}
