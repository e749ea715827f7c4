/*
 * Builds chart data for price and stock dashboards. Each method packs the company, user, date
 * range and optional id filters into SQL parameters, then runs the command named after itself
 * through ExecuteDataTable. It reshapes the returned table into a category axis plus named series.
 * The category axis comes from one text column per method (Marca, Cliente, Produto, Filial or
 * Canal), while every method groups series by Titulo and reads values from Valor. Each call
 * replaces the ListaParametros member before executing, and four methods return column-chart DTOs
 * while the Filial stock method returns a line-chart DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Graficos;
using WellaNix.Usuarios;
using BelreVik.Base;
using QualeMex;
using WellaNix.Clientes;
using ZenraVel.Funcoes;
using ZenraVel;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Column chart of Valor per Marca, with one series per distinct Titulo, filtered by the
        /// company, user, optional id arrays and the date range.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPrecoModaMarca(int IdEmpresa,
                                                                 int IdUsuario,
                                                                 int[] IdDiretoria,
                                                                 int[] IdRegional,
                                                                 int[] IdFilial,
                                                                 int[] IdPromotor,
                                                                 int[] IdRede,
                                                                 int[] IdMarca,
                                                                 int[] IdProduto,
                                                                 int[] IdBandeira,
                                                                 int[] IdCliente,
                                                                 DateTime DataInicio,
                                                                 DateTime DataTermino)

        {
            // A fresh list on every call keeps parameters from an earlier chart query out of this
            // one; ExecuteDataTable is handed this list explicitly below.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Each id array becomes a single string through ConvertIntArrayToString; a null array
            // skips the conversion and sets the parameter value to null, while an empty array is
            // still converted.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            // Both dates are forwarded unchanged; nothing here checks that DataInicio is not after
            // DataTermino.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The command name equals the method name, and the returned table must carry Marca,
            // Titulo and Valor columns, with Titulo readable as string and Valor as decimal for
            // the Field calls below.
            var dt = ExecuteDataTable("SelectGraficoPrecoModaMarca", ListaParametros);

            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();

            // Holds the distinct category labels in the order their rows arrive, which becomes the
            // chart's x-axis order.
            List<string> lsCate = new List<string>();

            //Adiciona as categorias
            foreach (DataRow row in dt.Rows)
            {
                // Rows with Marca values A, B, A, C yield categories A, B, C; a DBNull Marca turns
                // into an empty-string category through ToString.
                if (!lsCate.Contains(row["Marca"].ToString()))
                    lsCate.Add(row["Marca"].ToString());

            }
            // An empty table leaves this as an empty array rather than null.
            retorno.categories = lsCate.ToArray();

            //Adiciona as series
            foreach (var linha in dt.AsEnumerable()
                                    .GroupBy(b => b.Field<string>("Titulo"))
                                    .Select(g => new { g, count = g.Count() })
                                    .Select(a => new { Key = a.g.Key, count = a.count }))
            {
                // Groups are visited in the order each Titulo first appears, because GroupBy keeps
                // first-appearance order, so series order follows row order.
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Rescans the whole table for this Titulo and keeps Valor in row order; points are
                // not matched to Marca, so series index i lines up with categories[i] only when
                // rows hold one Valor per Marca and Titulo in the same order. Rows
                // (A,T1,10),(A,T2,12),(B,T1,11),(B,T2,13) give T1=[10,11], T2=[12,13].
                var result = dt.AsEnumerable()
                                .Where(myRow => myRow.Field<string>("Titulo") == linha.Key)
                                .Select(myRow => myRow.Field<decimal>("Valor"));

                serie.name = linha.Key;
                // ToArray runs the query now; a DBNull in Valor makes Field<decimal> throw
                // InvalidCastException at this point.
                serie.data = result.ToArray();

                retorno.series.Add(serie);
            }
            // With no rows the result has empty categories and an empty series list, not null
            // members.
            return retorno;
        }


        /// <summary>
        /// Same shape as the Marca chart, but categories come from the Cliente column; filters and
        /// dates are identical, including IdBandeira and IdCliente.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPrecoClienteMarca(int IdEmpresa,
                                                                 int IdUsuario,
                                                                 int[] IdDiretoria,
                                                                 int[] IdRegional,
                                                                 int[] IdFilial,
                                                                 int[] IdPromotor,
                                                                 int[] IdRede,
                                                                 int[] IdMarca,
                                                                 int[] IdProduto,
                                                                 int[] IdBandeira,
                                                                 int[] IdCliente,
                                                                 DateTime DataInicio,
                                                                 DateTime DataTermino)

        {
            // Replaced per call, so this method never reuses the list built by another chart
            // method on the same instance.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Null arrays send a null parameter value; non-null arrays, even empty ones, go
            // through ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The table must expose Cliente, Titulo and Valor; a missing column makes the indexer
            // or Field call below throw.
            var dt = ExecuteDataTable("SelectGraficoPrecoClienteMarca", ListaParametros);

            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();

            // Distinct Cliente labels in first-seen order form the x-axis.
            List<string> lsCate = new List<string>();

            //Adiciona as categorias
            foreach (DataRow row in dt.Rows)
            {
                // Client rows X, Y, X give categories X, Y; comparison is ordinal and
                // case-sensitive through List.Contains, so "x" and "X" would be two categories.
                if (!lsCate.Contains(row["Cliente"].ToString()))
                    lsCate.Add(row["Cliente"].ToString());

            }
            // Assigned before the series loop, though nothing in the loop reads it.
            retorno.categories = lsCate.ToArray();

            //Adiciona as series
            foreach (var linha in dt.AsEnumerable()
                                    .GroupBy(b => b.Field<string>("Titulo"))
                                    .Select(g => new { g, count = g.Count() })
                                    .Select(a => new { Key = a.g.Key, count = a.count }))
            {
                // One series per distinct Titulo; a null Titulo forms its own group with a null
                // name.
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Each Titulo's values are gathered by filtering the whole table again, so the
                // cost grows with series count times row count. Values are not matched to Cliente,
                // so a client missing a row for this Titulo shifts later points one category left.
                var result = dt.AsEnumerable()
                                .Where(myRow => myRow.Field<string>("Titulo") == linha.Key)
                                .Select(myRow => myRow.Field<decimal>("Valor"));

                serie.name = linha.Key;
                // Length of data equals the number of rows with this Titulo, which may differ from
                // the number of categories.
                serie.data = result.ToArray();

                retorno.series.Add(serie);
            }
            // Callers get categories and series side by side; pairing them relies on the row
            // layout described above.
            return retorno;
        }

        /// <summary>
        /// Column chart per Produto, with one series per Titulo, using the same thirteen inputs as
        /// the other price charts.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPrecoClienteProduto(int IdEmpresa,
                                                         int IdUsuario,
                                                         int[] IdDiretoria,
                                                         int[] IdRegional,
                                                         int[] IdFilial,
                                                         int[] IdPromotor,
                                                         int[] IdRede,
                                                         int[] IdMarca,
                                                         int[] IdProduto,
                                                         int[] IdBandeira,
                                                         int[] IdCliente,
                                                         DateTime DataInicio,
                                                         DateTime DataTermino)

        {
            // Parameter names must match what the command declares; the list is rebuilt here
            // rather than shared between calls.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : IdBandeira.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : IdCliente.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Expects Produto, Titulo and Valor columns in the returned table.
            var dt = ExecuteDataTable("SelectGraficoPrecoClienteProduto", ListaParametros);

            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();

            // Products become categories in first-appearance order, without sorting.
            List<string> lsCate = new List<string>();

            //Adiciona as categorias
            foreach (DataRow row in dt.Rows)
            {
                // Products P1, P1, P2 give categories P1, P2; the duplicate row still contributes
                // its Valor to a series below.
                if (!lsCate.Contains(row["Produto"].ToString()))
                    lsCate.Add(row["Produto"].ToString());

            }
            // Empty result gives a zero-length categories array.
            retorno.categories = lsCate.ToArray();

            //Adiciona as series
            foreach (var linha in dt.AsEnumerable()
                                    .GroupBy(b => b.Field<string>("Titulo"))
                                    .Select(g => new { g, count = g.Count() })
                                    .Select(a => new { Key = a.g.Key, count = a.count }))
            {
                // Series follow Titulo first-appearance order.
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Valor is taken row by row for rows whose Titulo equals this key; with two
                // Titulos and three products in matching row order, each series gets three points
                // aligned to P1, P2, P3.
                var result = dt.AsEnumerable()
                                .Where(myRow => myRow.Field<string>("Titulo") == linha.Key)
                                .Select(myRow => myRow.Field<decimal>("Valor"));

                serie.name = linha.Key;
                // A DBNull Valor throws here, since decimal is not nullable.
                serie.data = result.ToArray();

                retorno.series.Add(serie);
            }
            // Returned object owns new lists and arrays built in this call.
            return retorno;
        }


        //  Estoque
        public RetornoGraficoLinhaDTO SelectGraficoEstoqueFilial(int IdEmpresa,
                                                         int IdUsuario,
                                                         int[] IdDiretoria,
                                                         int[] IdRegional,
                                                         int[] IdFilial,
                                                         int[] IdPromotor,
                                                         int[] IdRede,
                                                         int[] IdMarca,
                                                         int[] IdProduto,
                                                         DateTime DataInicio,
                                                         DateTime DataTermino)

        {
            // Stock by Filial; unlike the price charts it sends no IdBandeira or IdCliente, so the
            // command must not require them.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Null filter arrays become null values; non-null ones are converted to one string
            // each.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            // Dates are passed straight through.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Expects Filial, Titulo and Valor; the result is shaped as a line chart, not columns.
            var dt = ExecuteDataTable("SelectGraficoEstoqueFilial", ListaParametros);

            // Uses the line-chart DTO and series type, but fills them exactly as the column
            // versions do.
            RetornoGraficoLinhaDTO retorno = new RetornoGraficoLinhaDTO();
            retorno.series = new List<SeriesGraficoLinha>();

            List<string> lsCate = new List<string>();

            //Adiciona as categorias
            foreach (DataRow row in dt.Rows)
            {
                // Branch labels in first-seen order form the x-axis; DBNull becomes an empty
                // label.
                if (!lsCate.Contains(row["Filial"].ToString()))
                    lsCate.Add(row["Filial"].ToString());

            }
            // An empty table yields an empty categories array and, below, no series.
            retorno.categories = lsCate.ToArray();

            //Adiciona as series
            foreach (var linha in dt.AsEnumerable()
                                    .GroupBy(b => b.Field<string>("Titulo"))
                                    .Select(g => new { g, count = g.Count() })
                                    .Select(a => new { Key = a.g.Key, count = a.count }))
            {
                // One line per distinct Titulo, in first-appearance order.
                SeriesGraficoLinha serie = new SeriesGraficoLinha();
                // Line points follow row order within each Titulo, so the stored procedure's sort
                // decides which Filial each point sits over.
                var result = dt.AsEnumerable()
                                .Where(myRow => myRow.Field<string>("Titulo") == linha.Key)
                                .Select(myRow => myRow.Field<decimal>("Valor"));


                serie.name = linha.Key;
                // Point count equals the rows for this Titulo; a DBNull Valor throws
                // InvalidCastException.
                serie.data = result.ToArray();

                retorno.series.Add(serie);
            }
            // Categories and series are returned unpaired; alignment rests on the row layout.
            return retorno;
        }
        /// <summary>
        /// Stock by Canal as a column chart, taking the same reduced filter set as the Filial stock
        /// method.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoEstoqueCanal(int IdEmpresa,
                                                 int IdUsuario,
                                                 int[] IdDiretoria,
                                                 int[] IdRegional,
                                                 int[] IdFilial,
                                                 int[] IdPromotor,
                                                 int[] IdRede,
                                                 int[] IdMarca,
                                                 int[] IdProduto,
                                                 DateTime DataInicio,
                                                 DateTime DataTermino)

        {
            // Fresh parameter list per call, passed explicitly to ExecuteDataTable.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Null arrays give null parameter values; others are converted to a single string.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : IdDiretoria.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : IdRegional.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : IdFilial.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : IdPromotor.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : IdRede.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdMarca", IdMarca == null ? null : IdMarca.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : IdProduto.ConvertIntArrayToString()));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Requires Canal, Titulo and Valor columns in the returned table.
            var dt = ExecuteDataTable("SelectGraficoEstoqueCanal", ListaParametros);

            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();

            List<string> lsCate = new List<string>();

            //Adiciona as categorias
            foreach (DataRow row in dt.Rows)
            {
                // Channels C1, C2, C1 give categories C1, C2.
                if (!lsCate.Contains(row["Canal"].ToString()))
                    lsCate.Add(row["Canal"].ToString());

            }
            // Empty when the table has no rows.
            retorno.categories = lsCate.ToArray();

            //Adiciona as series
            foreach (var linha in dt.AsEnumerable()
                                    .GroupBy(b => b.Field<string>("Titulo"))
                                    .Select(g => new { g, count = g.Count() })
                                    .Select(a => new { Key = a.g.Key, count = a.count }))
            {
                // Each distinct Titulo becomes one column series.
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // Values come from all rows with this Titulo in table order, not looked up per
                // Canal, so one row per Canal and Titulo in consistent order keeps columns under
                // the right channel.
                var result = dt.AsEnumerable()
                                .Where(myRow => myRow.Field<string>("Titulo") == linha.Key)
                                .Select(myRow => myRow.Field<decimal>("Valor"));

                serie.name = linha.Key;
                // Materialised here; a DBNull Valor throws.
                serie.data = result.ToArray();

                retorno.series.Add(serie);
            }
            // With no rows, the caller gets empty categories and series.
            return retorno;
        }

    }
}
