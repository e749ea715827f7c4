/*
 * Fetches survey chart and ranking data by running named database procedures, then shapes the
 * returned rows into chart DTOs. Every public method follows one path: it assigns a new
 * ListaParametros list, adds the company, user, hierarchy and period filters as SqlParameters, and
 * runs the procedure through ExecuteDataTable. The resulting DataTable is then either passed to
 * ToList<T> or read row by row through its "Nome" and "Valor" columns. ListaParametros is instance
 * state that every method writes, so one call must finish executing before another call on the
 * same instance starts building its list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static ZenraVel.Funcoes.Geral;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BelreVik.Base.BaseRepositorio<WellaNix.Base.BaseEntidade>
    {


        /// <summary>
        /// Returns the rupture ranking per product. The parameters it builds match those of every
        /// other ranking and share method below: company and user ids as plain ints, eight
        /// hierarchy id arrays each collapsed into a single value, and the two period bounds. Only
        /// the procedure name and the DTO type given to ToList differ, so a new filter must be
        /// added to every copy to keep them consistent.
        /// </summary>
        public List<QualeMex.Graficos.RankingPesquisaDTO> SelectRankRupturaPorProduto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned on each call, so parameters from an earlier query on this
            // instance are never sent again. Appending to the previous list would send every
            // parameter name twice.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array produces a parameter whose Value is null rather than DBNull.Value.
            // SqlClient treats such a parameter as not supplied, so the procedure falls back to
            // its declared default for that filter. A non-null array, even an empty one, is
            // collapsed by ConvertIntArrayToString and sent as a value, so null and empty are not
            // interchangeable at this layer.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            // Both bounds are sent as full DateTime values with their time of day kept, so a
            // DataTermino at midnight is sent as exactly midnight, not as the end of that day.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The whole DataTable goes to ToList<RankingPesquisaDTO> unchanged. This method does
            // no filtering, sorting or null handling of its own, so the ranking order and any
            // empty result come straight from the procedure and the mapping.
            return ToList<QualeMex.Graficos.RankingPesquisaDTO>(ExecuteDataTable("SelectRankRupturaPorProduto", ListaParametros));
        }

        /// <summary>
        /// Takes the same inputs as SelectRankRupturaPorProduto and builds the same parameter list.
        /// It differs only in the procedure name it passes to ExecuteDataTable.
        /// </summary>
        public List<QualeMex.Graficos.RankingPesquisaDTO> SelectRankRupturaPorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure name is a string literal matching the method name, so renaming the
            // method leaves the database call untouched.
            return ToList<QualeMex.Graficos.RankingPesquisaDTO>(ExecuteDataTable("SelectRankRupturaPorMarca", ListaParametros));
        }

        /// <summary>
        /// This is another copy of the ranking pattern, targeting the SelectRankRupturaPorCliente
        /// procedure with the same filter set and the same RankingPesquisaDTO mapping.
        /// </summary>
        public List<QualeMex.Graficos.RankingPesquisaDTO> SelectRankRupturaPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.RankingPesquisaDTO>(ExecuteDataTable("SelectRankRupturaPorCliente", ListaParametros));
        }

        /// <summary>
        /// Uses the same ranking pattern for the SelectRankAcaoPDV procedure. Changing the filter
        /// list here without changing the procedure's declared parameters would make the call fail
        /// on a name the procedure does not know.
        /// </summary>
        public List<QualeMex.Graficos.RankingPesquisaDTO> SelectRankAcaoPDV(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.RankingPesquisaDTO>(ExecuteDataTable("SelectRankAcaoPDV", ListaParametros));
        }

        /// <summary>
        /// This is the per-client form of SelectRankAcaoPDV. The parameters are built identically,
        /// and the result is again mapped to RankingPesquisaDTO.
        /// </summary>
        public List<QualeMex.Graficos.RankingPesquisaDTO> SelectRankAcaoPDVPorCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.RankingPesquisaDTO>(ExecuteDataTable("SelectRankAcaoPDVPorCliente", ListaParametros));
        }

        /// <summary>
        /// Reuses the ranking filter set but maps the rows to SelectGraficoPizzaDTO. Callers
        /// therefore get pie-chart rows rather than ranking rows from the same filters.
        /// </summary>
        public List<QualeMex.Graficos.SelectGraficoPizzaDTO> SelectSharePorMarca(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.SelectGraficoPizzaDTO>(ExecuteDataTable("SelectSharePorMarca", ListaParametros));
        }

        /// <summary>
        /// Uses the same filters once more, and the rows are mapped to
        /// RetornoGraficoPizzaNiveisDTO. This is the only method here returning that type, so its
        /// column shape is tied to the SelectSharePorMarcaCategoria procedure alone.
        /// </summary>
        public List<QualeMex.Graficos.RetornoGraficoPizzaNiveisDTO> SelectSharePorMarcaCategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.RetornoGraficoPizzaNiveisDTO>(ExecuteDataTable("SelectSharePorMarcaCategoria", ListaParametros));
        }

        /// <summary>
        /// Runs the indicator query with a separate filter set. IdEmpresa and IdUsuario are single
        /// ints, while IdFilial, IdRede, IdBandeira, IdCliente and IdUsuarios are arrays collapsed
        /// the same way as in the ranking methods. IdUsuario and IdUsuarios are distinct
        /// parameters, one scalar and one list, and mixing them up changes which filter the
        /// procedure receives.
        /// </summary>
        public List<QualeMex.Graficos.IndicadorGenericoDTO> SelectIndicadorGenerico(int IdEmpresa, int[] IdFilial, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<QualeMex.Graficos.IndicadorGenericoDTO>(ExecuteDataTable("SelectIndicadorGenerico", ListaParametros));
        }

        /// <summary>
        /// Builds a column chart with one shared category and one series per returned row. It calls
        /// the SelectPesquisaPorIndicador procedure with the smaller filter set plus
        /// IdTipoIndicador, then reads the "Nome" and "Valor" columns itself instead of using
        /// ToList.
        /// </summary>
        public QualeMex.Graficos.RetornoGraficoColunaDTO SelectPesquisaPorIndicadorColuna(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));

            DataTable dt = ExecuteDataTable("SelectPesquisaPorIndicador", ListaParametros);

            QualeMex.Graficos.RetornoGraficoColunaDTO retorno = new QualeMex.Graficos.RetornoGraficoColunaDTO();
            // The single category is the literal text "Nome", not a column value, so each series
            // draws one bar in that one category. An empty result still returns this category,
            // paired with an empty series list.
            retorno.categories = new string[] { "Nome" };
            retorno.series = new List<QualeMex.Graficos.SeriesGraficoColuna>();

            // Each row becomes its own series. For example, rows (A, 12.5) and (B, 3) give series
            // [{name "A", data [12.5]}, {name "B", data [3]}], which draws two bars side by side
            // under "Nome".
            foreach (DataRow dr in dt.Rows)
            {
                var serie = new QualeMex.Graficos.SeriesGraficoColuna();
                // A DBNull "Nome" becomes an empty string through ToString, so the series is still
                // added, just without a label.
                serie.name = dr["Nome"].ToString();
                // Valor is turned into text and parsed back with Convert.ToDecimal, both using the
                // current culture, so a numeric value round-trips. A DBNull Valor becomes an empty
                // string, and Convert.ToDecimal then throws FormatException, which aborts the
                // whole chart rather than skipping the row.
                serie.data = new decimal[] { Convert.ToDecimal(dr["Valor"].ToString()) };
                retorno.series.Add(serie);
            }


            return retorno;
        }

        /// <summary>
        /// Builds a pie chart holding a single series, with one slice per returned row. It uses the
        /// same filters and IdTipoIndicador as SelectPesquisaPorIndicadorColuna, but calls the
        /// SelectPesquisaCategoriaPorIndicador procedure.
        /// </summary>
        public QualeMex.Graficos.RetornoGraficoPizzaDTO SelectPesquisaCategoriaPorIndicador(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int IdTipoIndicador)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));

            DataTable dt = ExecuteDataTable("SelectPesquisaCategoriaPorIndicador", ListaParametros);

            var retorno = new QualeMex.Graficos.RetornoGraficoPizzaDTO();

            retorno.series = new List<QualeMex.Graficos.SeriesGraficoPizza>();
            var serie = new QualeMex.Graficos.SeriesGraficoPizza();
            // The series label is fixed text, the same whatever IdTipoIndicador is passed.
            serie.name = "Vendas por Categoria";

            // Select(b => b) projects each row to itself, so every row of the table reaches the
            // loop below in table order.
            var filterDt = dt.AsEnumerable().Select(b => b);

            serie.data = new List<QualeMex.Graficos.DataGraficoPizzaDTO>();
            foreach (DataRow dr in filterDt)
            {
                var dataPie = new QualeMex.Graficos.DataGraficoPizzaDTO();
                dataPie.name = dr["Nome"].ToString();
                // Slice values are the raw Valor numbers, not shares; rows (X, 30) and (Y, 10)
                // give slices with y 30 and y 10, not 75 and 25. The same culture round-trip and
                // DBNull rule as in the column chart apply.
                dataPie.y = Convert.ToDecimal(dr["Valor"].ToString());
                serie.data.Add(dataPie);
            }

            // The series is added even when the table is empty, so callers always receive exactly
            // one series, whose data list may be empty.
            retorno.series.Add(serie);

            return retorno;
        }
    }
}
