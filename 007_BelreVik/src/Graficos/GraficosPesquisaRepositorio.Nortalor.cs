/*
 * Turns dashboard stored-procedure results into chart objects: pie-chart DTOs with one named slice
 * per row, and column-chart DTOs with category labels plus one numeric series per distinct
 * "Titulo". Every method follows the same path: it rebuilds the shared ListaParametros list, calls
 * ExecuteDataTable with a procedure name, then reshapes the returned DataTable in memory. The list
 * is replaced at the start of each method, so parameters never carry over from a previous call.
 * The only method that runs two procedures, SelectDashJustificativaNortalor, passes the same list
 * to both of them.
 */
using QualeMex.Graficos;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Builds a single-series pie chart whose slices come from the "PontoExtra" label and
        /// "Qtde" count columns, one slice per returned row, in the order the procedure returns
        /// them.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectDashPontoExtraNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is replaced, not cleared, so a list handed to an earlier
            // ExecuteDataTable call is left untouched.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            // A null filter array gives the parameter a null value instead of a converted string;
            // a non-null array, even an empty one, always goes through
            // Geral.ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The IdFormulario argument is not among the parameters sent here, so the procedure
            // receives only the eight values added above.
            DataTable dt = ExecuteDataTable("SelectDashPontoExtraNortalor", ListaParametros);

            RetornoGraficoPizzaDTO dto = new RetornoGraficoPizzaDTO();

            dto.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Conquista Ponto Extra";

            // If the procedure returns no rows, the loop does nothing and the chart still has its
            // one series, with an empty data list.
            var myRowCollection = dt.AsEnumerable().Select(b => b);
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var b in myRowCollection)
            {
                DataGraficoPizzaDTO data = new DataGraficoPizzaDTO();
                data.name = b["PontoExtra"].ToString();
                // Qtde is converted through its string form, so integer or decimal columns both
                // work; a DBNull becomes "" and makes Convert.ToDecimal throw FormatException.
                data.y = Convert.ToDecimal(b["Qtde"].ToString());
                serie.data.Add(data);
            }

            dto.series.Add(serie);

            return dto;
        }

        /// <summary>
        /// Fills two pie charts, by type and by user, from two procedures that receive the same
        /// filter values; each chart holds exactly one series.
        /// </summary>
        public DashJustificativaBelbetixDTO SelectDashJustificativaNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The first query feeds JustificativaPorTipo from the "Tipo" and "Qtde" columns.
            DataTable dt = ExecuteDataTable("SelectDashJustificativaTipoNortalor", ListaParametros);

            DashJustificativaBelbetixDTO dto = new DashJustificativaBelbetixDTO();
            dto.JustificativaPorTipo = new RetornoGraficoPizzaDTO();
            dto.JustificativaPorTipo.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Justificativa Por Tipo";

            var myRowCollection = dt.AsEnumerable().Select(b => b);
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var b in myRowCollection)
            {
                DataGraficoPizzaDTO data = new DataGraficoPizzaDTO();
                data.name = b["Tipo"].ToString();
                data.y = Convert.ToDecimal(b["Qtde"].ToString());
                serie.data.Add(data);
            }

            dto.JustificativaPorTipo.series.Add(serie);

            // Reuses the same ListaParametros instance for the second procedure, so both charts
            // are built from identical filters.
            DataTable dt1 = ExecuteDataTable("SelectDashJustificativaUsuarioNortalor", ListaParametros);

            dto.JustificativaPorUsuario = new RetornoGraficoPizzaDTO();
            dto.JustificativaPorUsuario.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie1 = new SeriesGraficoPizza();
            serie1.name = "Justificativa por Usuário";

            // Same row-to-slice mapping as the type chart, but the label comes from the "Usuario"
            // column.
            var myRowCollection1 = dt1.AsEnumerable().Select(b => b);
            serie1.data = new List<DataGraficoPizzaDTO>();
            foreach (var b in myRowCollection1)
            {
                DataGraficoPizzaDTO data = new DataGraficoPizzaDTO();
                data.name = b["Usuario"].ToString();
                data.y = Convert.ToDecimal(b["Qtde"].ToString());
                serie1.data.Add(data);
            }

            dto.JustificativaPorUsuario.series.Add(serie1);

            return dto;
        }

        /// <summary>
        /// Builds a horizontal column chart: each distinct "Usuario" becomes a category and each
        /// distinct "Titulo" becomes a series of "Valor" numbers.
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectDashTempoLojaPorUsuarioNortalor(int IdEmpresa, int IdUsuarioLogado, int IdTipoCargo, int IdFormulario, int[] IdRede, int[] IdCliente, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectDashTempoLojaPorUsuarioNortalor", ListaParametros);
            RetornoGraficoColunaDeitadoDTO dto = new RetornoGraficoColunaDeitadoDTO();
            dto.series = new List<SeriesGraficoColuna>();

            // Categories keep first-seen order because List.Contains skips repeats; a DBNull user
            // turns into an empty-string category.
            List<string> categoria = new List<string>();

            foreach (DataRow row in dt.Rows)
            {
                if (!categoria.Contains(row["Usuario"].ToString()))
                {
                    categoria.Add(row["Usuario"].ToString());
                }
            }

            dto.categories = categoria.ToArray();

            // GroupBy keeps the order in which each Titulo first appears, so series come out in
            // that order; the count built here is not read afterwards.
            var myRowCollection = dt.AsEnumerable().GroupBy(b => b.Field<string>("Titulo"))
           .Select(g => new { g, count = g.Count() })
           .Select(a => new { a.g.Key, a.count });

            foreach (var linha in myRowCollection)
            {

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                // Each series takes every row with its Titulo, in table order, so values line up
                // with categories only by position. For example, rows (A,T1,5), (B,T1,7), (A,T2,3)
                // give categories [A,B], T1 = [5,7] and T2 = [3], so T2's 3 is drawn under A.
                // Field<decimal> throws if Valor is DBNull.
                var query = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.Key).Select(myRow => myRow.Field<decimal>("Valor"));
                series.name = linha.Key;
                // The array length equals the number of rows for this Titulo and may be shorter
                // than the categories array, as in the example above.
                series.data = query.ToArray();


                dto.series.Add(series);
            }

            return dto;
        }

        /// <summary>
        /// Builds a vertical column chart with one category per distinct "Formulario" and one
        /// series per "Titulo", using a wider filter set than the dashboard methods above.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPDVIdealMPDV(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            // Takes a single user id plus array filters for users, branches, regions, roles,
            // clients, channels and networks; each array is sent as a converted string or null.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCanal", IdCanal == null ? null : Geral.ConvertIntArrayToString(IdCanal)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectGraficoPDVIdealMPDV", ListaParametros);
            RetornoGraficoColunaDTO dto = new RetornoGraficoColunaDTO();
            dto.series = new List<SeriesGraficoColuna>();

            List<string> categoria = new List<string>();

            // Category labels are the distinct Formulario values in first-seen order, so their
            // positions depend on the row order chosen by the procedure.
            foreach (DataRow row in dt.Rows)
            {
                if (!categoria.Contains(row["Formulario"].ToString()))
                {
                    categoria.Add(row["Formulario"].ToString());
                }
            }

            dto.categories = categoria.ToArray();

            var myRowCollection = dt.AsEnumerable().GroupBy(b => b.Field<string>("Titulo"))
                       .Select(g => new { g, count = g.Count() })
                       .Select(a => new { a.g.Key, a.count });

            foreach (var linha in myRowCollection)
            {

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                // Values are matched to categories only by position within each Titulo group; the
                // procedure's rows must follow the category order for every Titulo, or bars land
                // under the wrong label.
                var query = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.Key).Select(myRow => myRow.Field<decimal>("Valor"));
                series.name = linha.Key;
                series.data = query.ToArray();


                dto.series.Add(series);
            }

            return dto;
        }

        /// <summary>
        /// Same shape as SelectGraficoPDVIdealMPDV, but it returns the horizontal DTO type and
        /// takes its categories from the "Produto" column.
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectGraficoPDVIdealMix(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCanal", IdCanal == null ? null : Geral.ConvertIntArrayToString(IdCanal)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectGraficoPDVIdealMix", ListaParametros);
            RetornoGraficoColunaDeitadoDTO dto = new RetornoGraficoColunaDeitadoDTO();
            dto.series = new List<SeriesGraficoColuna>();

            List<string> categoria = new List<string>();

            // A product that appears under several Titulo values is listed once, at the position
            // of its first row.
            foreach (DataRow row in dt.Rows)
            {
                if (!categoria.Contains(row["Produto"].ToString()))
                {
                    categoria.Add(row["Produto"].ToString());
                }
            }

            dto.categories = categoria.ToArray();

            // One series per distinct Titulo; a null Titulo forms its own group, and the ==
            // comparison below still matches those rows because both sides are null.
            var myRowCollection = dt.AsEnumerable().GroupBy(b => b.Field<string>("Titulo"))
                       .Select(g => new { g, count = g.Count() })
                       .Select(a => new { a.g.Key, a.count });

            foreach (var linha in myRowCollection)
            {

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                // Rescans the whole table for each Titulo, so the work grows with the number of
                // series times the number of rows.
                var query = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.Key).Select(myRow => myRow.Field<decimal>("Valor"));
                series.name = linha.Key;
                series.data = query.ToArray();


                dto.series.Add(series);
            }

            return dto;
        }

        /// <summary>
        /// Same processing as SelectGraficoPDVIdealMPDV, with "Formulario" categories and "Titulo"
        /// series, but it reads from the point-extra procedure.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPDVIdealPontoExtra(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial,
                                                                  int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede,
                                                                  DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCanal", IdCanal == null ? null : Geral.ConvertIntArrayToString(IdCanal)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectGraficoPDVIdealPontoExtra", ListaParametros);
            RetornoGraficoColunaDTO dto = new RetornoGraficoColunaDTO();
            dto.series = new List<SeriesGraficoColuna>();

            List<string> categoria = new List<string>();

            // An empty result leaves both the categories array and the series list empty, and the
            // DTO is still returned, not null.
            foreach (DataRow row in dt.Rows)
            {
                if (!categoria.Contains(row["Formulario"].ToString()))
                {
                    categoria.Add(row["Formulario"].ToString());
                }
            }

            dto.categories = categoria.ToArray();

            var myRowCollection = dt.AsEnumerable().GroupBy(b => b.Field<string>("Titulo"))
                       .Select(g => new { g, count = g.Count() })
                       .Select(a => new { a.g.Key, a.count });

            foreach (var linha in myRowCollection)
            {

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                // Titulo and Valor are read with typed Field calls, so those columns must come
                // back as string and decimal, or the cast throws when the query is enumerated on
                // the next line.
                var query = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.Key).Select(myRow => myRow.Field<decimal>("Valor"));
                series.name = linha.Key;
                series.data = query.ToArray();


                dto.series.Add(series);
            }

            return dto;
        }
    }
}
