/*
 * Builds column-chart data by running a named database command with filter parameters and pivoting
 * the returned rows into x-axis categories and named series. Each method follows the same path. It
 * assigns a new ListaParametros list and adds the company, user, filter-id arrays and date range.
 * It then calls ExecuteDataTable and reads one category column plus the Titulo and Valor columns
 * from the result. Categories are the distinct values of the category column. Each distinct Titulo
 * becomes one series whose data holds the Valor of every row with that title, in row order.
 */
using QualeMex.Graficos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Pivots on the Cliente column and filters with the hierarchy arrays plus IdMarca and
        /// IdProduto, eleven parameters in all. The other four methods share this body and differ
        /// only in command name, parameter set and category column.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoRupturaCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is an instance member rather than a local, and it is reassigned at
            // the start of the call, so parameters added by an earlier call on this instance are
            // not carried into this command.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array is passed as a null parameter value instead of being converted, so
            // ConvertIntArrayToString is only called on non-null arrays; the same pattern holds
            // for every array filter below.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            // Both dates are passed as plain DateTime values with no adjustment here, so how the
            // range bounds are applied is decided by the command.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The returned table must contain Cliente, Titulo and Valor columns; reading a column
            // that is missing throws when the loops below reach it.
            var dt = ExecuteDataTable("SelectGraficoRupturaCliente", ListaParametros);
            RetornoGraficoColunaDTO config = new RetornoGraficoColunaDTO();

            config.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            // Collects distinct Cliente values in the order they first appear, which fixes the
            // x-axis order; List.Contains does a linear search, so the cost grows with rows times
            // distinct clients.
            foreach (DataRow item in dt.Rows)
            {
                if (!categories.Contains(item["Cliente"].ToString()))
                {
                    categories.Add(item["Cliente"].ToString());
                }
            }
            config.categories = categories.ToArray();
            // Groups rows by Titulo. GroupBy yields groups in the order each title first appears,
            // so series order follows row order too. The query is deferred and only runs when the
            // foreach starts. Field<string> throws InvalidCastException if Titulo is not a string
            // column.
            var ttt = (from p in dt.AsEnumerable()
                       group p by p.Field<string>("Titulo") into g
                       select new { g, count = g.Count() })
                  .Select(a => new { ChargeTag = a.g.Key, a.count });
            foreach (var linha in ttt)
            {
                // Rescans the whole table for each title and takes Valor in row order.
                // Field<decimal> throws on a DBNull Valor. Values line up with categories only by
                // position. For example, rows (A,T1,10), (A,T2,5), (B,T1,7), (B,T2,3) give
                // categories [A,B], series T1 [10,7] and T2 [5,3]. If the (B,T2) row were absent,
                // T2 would be [5], one value short. So the command must return one row per
                // category and title, in category order.
                var result = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.ChargeTag).Select(myRow => myRow.Field<decimal>("Valor"));

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                series.name = linha.ChargeTag;
                // ToArray evaluates the deferred Where and Select now, so each series holds a
                // fixed array rather than a query over dt.
                series.data = result.ToArray();
                config.series.Add(series);
            }
            // With an empty result, categories is an empty array and series an empty list, not
            // null.
            return config;
        }

        /// <summary>
        /// Same pivot with the Mes column as categories. It passes IdSubCategoria, IdBandeira and
        /// IdCliente instead of IdMarca and IdProduto, twelve parameters in all.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoShareSelsaraConcorrente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdSubCategoria", IdSubCategoria == null ? null : IdSubCategoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The command's result must contain Mes, Titulo and Valor.
            var dt = ExecuteDataTable("SelectGraficoShareSelsaraConcorrente", ListaParametros);
            RetornoGraficoColunaDTO config = new RetornoGraficoColunaDTO();

            config.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            foreach (DataRow item in dt.Rows)
            {
                // Mes is read with ToString, so labels are the text form of whatever type the
                // column has. Month order is the order rows arrive in, since nothing here sorts
                // them.
                if (!categories.Contains(item["Mes"].ToString()))
                {
                    categories.Add(item["Mes"].ToString());
                }
            }
            config.categories = categories.ToArray();
            // Titles are grouped in first-appearance order, as in the Cliente pivot; each series
            // needs one row per month in month order to line up with the categories.
            var ttt = (from p in dt.AsEnumerable()
                       group p by p.Field<string>("Titulo") into g
                       select new { g, count = g.Count() })
                  .Select(a => new { ChargeTag = a.g.Key, a.count });
            foreach (var linha in ttt)
            {
                // A DBNull Valor throws here as well, so the command has to return a number for
                // every month and title it lists.
                var result = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.ChargeTag).Select(myRow => myRow.Field<decimal>("Valor"));

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                series.name = linha.ChargeTag;
                series.data = result.ToArray();
                config.series.Add(series);
            }
            return config;
        }

        /// <summary>
        /// Pivots on the Familia column, taking the same twelve parameters as the Mes chart and
        /// running its own command.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoShareSelsaraConcorrenteSubcategoria(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdSubCategoria", IdSubCategoria == null ? null : IdSubCategoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The result must contain Familia, Titulo and Valor columns.
            var dt = ExecuteDataTable("SelectGraficoShareSelsaraConcorrenteSubcategoria", ListaParametros);
            RetornoGraficoColunaDTO config = new RetornoGraficoColunaDTO();

            config.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            foreach (DataRow item in dt.Rows)
            {
                // Familia labels keep first-seen order, so family order on the axis is set by the
                // command's row order.
                if (!categories.Contains(item["Familia"].ToString()))
                {
                    categories.Add(item["Familia"].ToString());
                }
            }
            config.categories = categories.ToArray();
            var ttt = (from p in dt.AsEnumerable()
                       group p by p.Field<string>("Titulo") into g
                       select new { g, count = g.Count() })
                  .Select(a => new { ChargeTag = a.g.Key, a.count });
            foreach (var linha in ttt)
            {
                // Each title's values are matched to the Familia labels only by position, so a
                // missing family row for one title shifts that series.
                var result = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.ChargeTag).Select(myRow => myRow.Field<decimal>("Valor"));

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                series.name = linha.ChargeTag;
                series.data = result.ToArray();
                config.series.Add(series);
            }
            return config;
        }

        /// <summary>
        /// Pivots on the Canal column with the smallest filter set. It has no IdBandeira or
        /// IdCliente, ten parameters in all.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoShareSelsaraConcorrenteCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdSubCategoria", IdSubCategoria == null ? null : IdSubCategoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The result must contain Canal, Titulo and Valor columns.
            var dt = ExecuteDataTable("SelectGraficoShareSelsaraConcorrenteCanal", ListaParametros);
            RetornoGraficoColunaDTO config = new RetornoGraficoColunaDTO();

            config.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            foreach (DataRow item in dt.Rows)
            {
                // Canal values are read with ToString and deduplicated by exact string match, so
                // labels differing only in case stay separate.
                if (!categories.Contains(item["Canal"].ToString()))
                {
                    categories.Add(item["Canal"].ToString());
                }
            }
            config.categories = categories.ToArray();
            var ttt = (from p in dt.AsEnumerable()
                       group p by p.Field<string>("Titulo") into g
                       select new { g, count = g.Count() })
                  .Select(a => new { ChargeTag = a.g.Key, a.count });
            foreach (var linha in ttt)
            {
                // Values per title follow row order and must line up one to one with the Canal
                // categories collected above.
                var result = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.ChargeTag).Select(myRow => myRow.Field<decimal>("Valor"));

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                series.name = linha.ChargeTag;
                series.data = result.ToArray();
                config.series.Add(series);
            }
            return config;
        }

        /// <summary>
        /// Pivots on Cliente like SelectGraficoRupturaCliente. It runs its own command with the
        /// twelve-parameter set shared with the Mes and Familia charts, so it takes IdSubCategoria,
        /// IdBandeira and IdCliente instead of IdMarca and IdProduto.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoShareSelsaraConcorrenteCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdSubCategoria, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdSubCategoria", IdSubCategoria == null ? null : IdSubCategoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The result must contain Cliente, Titulo and Valor columns.
            var dt = ExecuteDataTable("SelectGraficoShareSelsaraConcorrenteCliente", ListaParametros);
            RetornoGraficoColunaDTO config = new RetornoGraficoColunaDTO();

            config.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            foreach (DataRow item in dt.Rows)
            {
                // Client labels are deduplicated in first-seen order, so the command's row order
                // decides the axis order.
                if (!categories.Contains(item["Cliente"].ToString()))
                {
                    categories.Add(item["Cliente"].ToString());
                }
            }
            config.categories = categories.ToArray();
            var ttt = (from p in dt.AsEnumerable()
                       group p by p.Field<string>("Titulo") into g
                       select new { g, count = g.Count() })
                  .Select(a => new { ChargeTag = a.g.Key, a.count });
            foreach (var linha in ttt)
            {
                // As in the other pivots, a DBNull Valor throws, and the values align with client
                // labels only by position.
                var result = dt.AsEnumerable().Where(myRow => myRow.Field<string>("Titulo") == linha.ChargeTag).Select(myRow => myRow.Field<decimal>("Valor"));

                SeriesGraficoColuna series = new SeriesGraficoColuna();
                series.name = linha.ChargeTag;
                series.data = result.ToArray();
                config.series.Add(series);
            }
            // The returned object holds plain arrays and lists with no link back to dt.
            return config;
        }
    }
}
