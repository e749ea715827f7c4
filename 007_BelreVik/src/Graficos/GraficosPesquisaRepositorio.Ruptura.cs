/*
 * Queries stock and stockout chart data from a set of stored procedures and shapes each result
 * table into a chart payload. Every public method takes the same company, user, hierarchy-filter
 * arrays and date range, and writes them into the shared ListaParametros field before calling
 * ExecuteDataTable with a procedure of the same name. The column and line methods build their
 * x-axis categories from the distinct values of one column. They then build one series per
 * distinct Titulo, whose values come from Valor. The pie method instead emits one slice per row
 * inside a single series.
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
        /// Produces a column chart with one category per distinct Produto and one series per
        /// distinct Titulo. The result is empty but non-null, with no categories and no series,
        /// when the procedure returns no rows.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoEstoqueProduto(
            int IdEmpresa, int IdUsuario,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino)
        {
            // Replaces the inherited parameter list on every call, so it must be rebuilt before
            // each ExecuteDataTable. A null filter array is passed as a null value and not
            // converted by Geral.ConvertIntArrayToString.
            ListaParametros = new List<SqlParameter>
                    {
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario),
                        new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                        new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                        new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                        new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                        new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)),
                        new SqlParameter("@IdMarca", IdMarca == null ? null : Geral.ConvertIntArrayToString(IdMarca)),
                        new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)),
                        new SqlParameter("@DataInicio", DataInicio),
                        new SqlParameter("@DataTermino", DataTermino)
                    };

            // The returned table is expected to carry Produto, Titulo and Valor columns, with
            // Valor typed as decimal for the Field<decimal> reads below.
            DataTable dt = ExecuteDataTable("SelectGraficoEstoqueProduto", ListaParametros);

            RetornoGraficoColunaDTO DTO = new RetornoGraficoColunaDTO();
            DTO.series = new List<SeriesGraficoColuna>();

            // Collects distinct product labels in first-seen row order. List.Contains does an
            // ordinal string comparison, so labels differing only in case or spacing become
            // separate categories.
            List<String> Prods = new List<String>();
            foreach (DataRow item in dt.Rows)
            {
                // ToString turns a DBNull cell into a string value, so rows with no product still
                // contribute a category.
                if (!Prods.Contains(item["Produto"].ToString()))
                {
                    Prods.Add(item["Produto"].ToString());
                }
            }
            // Categories hold only the distinct labels, while each series below holds one value
            // per row. The i-th value lines up with the i-th category only when the procedure
            // returns exactly one row per product and Titulo, in the same product order.
            DTO.categories = Prods.ToArray();

            // GroupBy yields keys in the order each Titulo first appears, so series order follows
            // row order. The count projected here is not read by the loop body.
            foreach (var linha in from row in dt.AsEnumerable()
                                  group row by row.Field<string>("Titulo") into g
                                  select new { g, count = g.Count() } into a
                                  select new { a.g.Key, a.count })
            {

                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Rescans the whole table for each Titulo and keeps row order. For rows (A,X,5),
                // (B,X,3), (A,Y,2) as Produto, Titulo and Valor, the categories are [A,B], series
                // X gets [5,3] and series Y gets [2].
                var myQuery = from myRow in dt.AsEnumerable()
                              where myRow.Field<string>("Titulo") == linha.Key
                              select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                // ToArray materialises the deferred query here. A DBNull in Valor makes
                // Field<decimal> throw at this point.
                serie.data = myQuery.ToArray();
                DTO.series.Add(serie);

            }
            // Series are returned in the order their Titulo first appeared in the result rows.
            return DTO;
        }

        /// <summary>
        /// Builds a line chart from the same filters, with branches (Filial) as categories and one
        /// line per Titulo. It uses the same row-order pairing of values to categories as the
        /// column methods.
        /// </summary>
        public RetornoGraficoLinhaDTO SelectGraficoRupturaFilial(
            int IdEmpresa, int IdUsuario,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>
                    {
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario),
                        new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                        new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                        new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                        new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                        new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)),
                        new SqlParameter("@IdMarca", IdMarca == null ? null : Geral.ConvertIntArrayToString(IdMarca)),
                        new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)),
                        new SqlParameter("@DataInicio", DataInicio),
                        new SqlParameter("@DataTermino", DataTermino)
                    };

            // The procedure is expected to return Filial, Titulo and Valor columns, with Valor as
            // decimal.
            DataTable dt = ExecuteDataTable("SelectGraficoRupturaFilial", ListaParametros);

            RetornoGraficoLinhaDTO DTO = new RetornoGraficoLinhaDTO();
            DTO.series = new List<SeriesGraficoLinha>();

            // Distinct branch labels keep first-seen order, and that order sets the x-axis.
            List<String> filiais = new List<String>();
            foreach (DataRow item in dt.Rows)
            {
                if (!filiais.Contains(item["Filial"].ToString()))
                {
                    filiais.Add(item["Filial"].ToString());
                }
            }
            DTO.categories = filiais.ToArray();

            // Each distinct Titulo becomes one line whose points are that Titulo's Valor cells in
            // row order.
            foreach (var linha in from row in dt.AsEnumerable()
                                  group row by row.Field<string>("Titulo") into g
                                  select new { g, count = g.Count() } into a
                                  select new { a.g.Key, a.count })
            {

                SeriesGraficoLinha serie = new SeriesGraficoLinha();
                var myQuery = from myRow in dt.AsEnumerable()
                              where myRow.Field<string>("Titulo") == linha.Key
                              select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                serie.data = myQuery.ToArray();
                DTO.series.Add(serie);

            }
            return DTO;
        }

        /// <summary>
        /// Builds a pie chart whose one series holds one slice per returned row. No categories are
        /// built, and rows sharing a Titulo are kept as separate slices.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectGraficoRupturaCanal(
            int IdEmpresa, int IdUsuario,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>
                    {
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario),
                        new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                        new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                        new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                        new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                        new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)),
                        new SqlParameter("@IdMarca", IdMarca == null ? null : Geral.ConvertIntArrayToString(IdMarca)),
                        new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)),
                        new SqlParameter("@DataInicio", DataInicio),
                        new SqlParameter("@DataTermino", DataTermino)
                    };

            // Only the Titulo and Valor columns are read from this result.
            DataTable dt = ExecuteDataTable("SelectGraficoRupturaCanal", ListaParametros);

            RetornoGraficoPizzaDTO DTO = new RetornoGraficoPizzaDTO();
            DTO.series = new List<SeriesGraficoPizza>();

            // A single fixed-name series carries every slice, so the result always holds exactly
            // one series, even when no rows come back.
            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Ruptura Canal";

            // The query only enumerates every row, unchanged and in table order.
            var myQuery = from myRow in dt.AsEnumerable()
                          select myRow;

            serie.data = new List<DataGraficoPizzaDTO>();

            // Slices keep the row order of the result table.
            foreach (DataRow row in myQuery)
            {
                DataGraficoPizzaDTO data = new DataGraficoPizzaDTO();
                data.name = row["Titulo"].ToString();
                // Valor is read through its text form and parsed by Convert.ToDecimal with the
                // current culture, unlike the column and line methods, which read the typed
                // decimal directly.
                data.y = Convert.ToDecimal(row["Valor"].ToString());
                serie.data.Add(data);
            }

            // The series is added after its slice list is filled, and with zero rows it has an
            // empty slice list.
            DTO.series.Add(serie);
            return DTO;
        }

        /// <summary>
        /// Same shaping as the stock-by-product method, with Produto as categories and Titulo as
        /// series, but fed by the product stockout procedure.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoRupturaProduto(
            int IdEmpresa, int IdUsuario,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>
                    {
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario),
                        new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                        new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                        new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                        new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                        new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)),
                        new SqlParameter("@IdMarca", IdMarca == null ? null : Geral.ConvertIntArrayToString(IdMarca)),
                        new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)),
                        new SqlParameter("@DataInicio", DataInicio),
                        new SqlParameter("@DataTermino", DataTermino)
                    };

            // Expects Produto, Titulo and Valor in the returned table.
            DataTable dt = ExecuteDataTable("SelectGraficoRupturaProduto", ListaParametros);

            RetornoGraficoColunaDTO DTO = new RetornoGraficoColunaDTO();
            DTO.series = new List<SeriesGraficoColuna>();

            // The distinct product list sets the category order that the row-ordered series values
            // must match.
            List<String> Prods = new List<String>();
            foreach (DataRow item in dt.Rows)
            {
                if (!Prods.Contains(item["Produto"].ToString()))
                {
                    Prods.Add(item["Produto"].ToString());
                }
            }
            DTO.categories = Prods.ToArray();

            // One column series per distinct Titulo, each listing its Valor cells in row order.
            foreach (var linha in from row in dt.AsEnumerable()
                                  group row by row.Field<string>("Titulo") into g
                                  select new { g, count = g.Count() } into a
                                  select new { a.g.Key, a.count })
            {

                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                var myQuery = from myRow in dt.AsEnumerable()
                              where myRow.Field<string>("Titulo") == linha.Key
                              select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                serie.data = myQuery.ToArray();
                DTO.series.Add(serie);
            }
            return DTO;
        }

        /// <summary>
        /// Column chart where categories come from the Categoria column, while series still split
        /// on Titulo and take values from Valor.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoRupturaCategoria(
            int IdEmpresa, int IdUsuario,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto,
            DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>
                    {
                        new SqlParameter("@IdEmpresa", IdEmpresa),
                        new SqlParameter("@IdUsuario", IdUsuario),
                        new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)),
                        new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)),
                        new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)),
                        new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)),
                        new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)),
                        new SqlParameter("@IdMarca", IdMarca == null ? null : Geral.ConvertIntArrayToString(IdMarca)),
                        new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)),
                        new SqlParameter("@DataInicio", DataInicio),
                        new SqlParameter("@DataTermino", DataTermino)
                    };

            // The returned table must include a Categoria column, because reading
            // item["Categoria"] throws if the column is absent.
            DataTable dt = ExecuteDataTable("SelectGraficoRupturaCategoria", ListaParametros);

            RetornoGraficoColunaDTO DTO = new RetornoGraficoColunaDTO();
            DTO.series = new List<SeriesGraficoColuna>();

            // Gathers distinct Categoria labels in first-seen order, even though the list is named
            // like the product lists above.
            List<String> Prods = new List<String>();
            foreach (DataRow item in dt.Rows)
            {
                if (!Prods.Contains(item["Categoria"].ToString()))
                {
                    Prods.Add(item["Categoria"].ToString());
                }
            }
            // Category count can differ from each series' length whenever a Titulo has zero or
            // several rows for a Categoria.
            DTO.categories = Prods.ToArray();

            // Keys are taken by first appearance, and a DBNull Titulo groups under a null key.
            foreach (var linha in from row in dt.AsEnumerable()
                                  group row by row.Field<string>("Titulo") into g
                                  select new { g, count = g.Count() } into a
                                  select new { a.g.Key, a.count })
            {

                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Null Titulo rows are selected here by equality with the null key, so they form
                // their own series too.
                var myQuery = from myRow in dt.AsEnumerable()
                              where myRow.Field<string>("Titulo") == linha.Key
                              select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                serie.data = myQuery.ToArray();
                DTO.series.Add(serie);
            }
            // Returns the filled DTO, and with no rows both categories and series are empty.
            return DTO;
        }
    }
}
