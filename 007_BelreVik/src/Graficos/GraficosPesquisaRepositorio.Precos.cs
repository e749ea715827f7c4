/*
 * Turns stored-procedure results into column and line chart data. Each public method rebuilds the
 * ListaParametros field from its filters, runs a named procedure through ExecuteDataTable, and
 * pivots the returned table. The distinct values of one label column become the chart categories,
 * in the order they first appear. Each distinct Titulo becomes a series holding the Valor of its
 * rows, in table order. ListaParametros is replaced at the start of every method, so no parameter
 * from an earlier call reaches the next procedure.
 */
using QualeMex.Graficos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;
using WellaNix.Base;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<BaseEntidade>
    {
        #region COLUNA

        /// <summary>
        /// Builds a column chart with one category per Usuario and one series per Titulo, from
        /// procedure SelectEfetividadePesquisasUsuario. For example, rows (Ana, A, 1), (Ana, B, 2),
        /// (Bia, A, 3), (Bia, B, 4) give categories [Ana, Bia], series A = [1, 3] and series B =
        /// [2, 4].
        /// </summary>
        public RetornoGraficoColunaDTO SelectEfetividadePesquisasUsuario(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is needed because the base class holds the parameters in a field shared
            // by every method of this repository.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Branch filters travel as a single string made by Geral.ConvertIntArrayToString, so
            // the procedure receives one scalar and not a table-valued parameter. A null array is
            // passed as a null value.
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The procedure name must match the text exactly, and every column read below
            // (Usuario, Titulo, Valor) must be in its result. Otherwise the DataRow indexers
            // throw.
            DataTable result = ExecuteDataTable("SelectEfetividadePesquisasUsuario", ListaParametros);
            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> eixoX = new List<string>();
            // An empty result leaves categories as an empty array and series as an empty list, not
            // null.
            foreach (DataRow item in result.Rows)
            {
                // This keeps first-seen order and drops duplicates by string value, so a DBNull
                // Usuario becomes the empty string and forms its own category.
                if (!eixoX.Contains(item["Usuario"].ToString()))
                {
                    eixoX.Add(item["Usuario"].ToString());
                }
            }
            // The categories hold only labels; nothing below ties a series value to a category
            // except its position.
            retorno.categories = eixoX.ToArray();
            // Each distinct Titulo, including a null one, yields exactly one series, in the order
            // that Titulo first appears in the table.
            var colunas = result.AsEnumerable()
                .GroupBy(row => row.Field<string>("Titulo"))
                .Select(g => new { g, count = g.Count() })
                .Select(a => new { Nome = a.g.Key, Qtd = a.count });
            foreach (var linha in colunas)
            {
                SeriesGraficoColuna coluna = new SeriesGraficoColuna();
                // The values are taken in table order, so position i lines up with categories[i]
                // only when the procedure returns one row per category for this Titulo, sorted
                // like the categories. A missing row shifts every later value left.
                var queryRows =
                    from myRow in result.AsEnumerable()
                    where myRow.Field<string>("Titulo") == linha.Nome
                    select myRow.Field<decimal>("Valor");
                coluna.name = linha.Nome;
                // Field<decimal> throws InvalidCastException on a DBNull Valor, so the procedure
                // must return a non-null decimal for every row.
                coluna.data = queryRows.ToArray();
                retorno.series.Add(coluna);
            }
            // The series count equals the number of distinct Titulo values. Each series length
            // equals that Titulo's row count.
            return retorno;
        }

        /// <summary>
        /// Same pivot as the method above, with Mes as the category column and results from
        /// procedure SelectGraficoSharePeriodo.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoSharePeriodo(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional, DateTime DataInicio, DateTime DataTermino, int IdCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Promoter and branch filters share the comma-string convention, and null means no
            // array was given.
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // IdCargo is sent as a plain integer, so zero reaches the procedure as 0 and not as
            // null.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo));
            DataTable result = ExecuteDataTable("SelectGraficoSharePeriodo", ListaParametros);
            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> eixoX = new List<string>();
            foreach (DataRow item in result.Rows)
            {
                // Months are compared as strings after ToString, so the procedure's sort order
                // alone decides the order of the months on the axis.
                if (!eixoX.Contains(item["Mes"].ToString()))
                {
                    eixoX.Add(item["Mes"].ToString());
                }
            }
            retorno.categories = eixoX.ToArray();
            // Grouping reads Titulo as a string, so a non-string Titulo column makes Field<string>
            // throw.
            var colunas = result.AsEnumerable()
                .GroupBy(row => row.Field<string>("Titulo"))
                .Select(g => new { g, count = g.Count() })
                .Select(a => new { Nome = a.g.Key, Qtd = a.count });
            foreach (var linha in colunas)
            {
                SeriesGraficoColuna coluna = new SeriesGraficoColuna();
                // For every Titulo this scans the whole table again, so the work grows with the
                // number of titles times the number of rows.
                var queryRows =
                    from myRow in result.AsEnumerable()
                    where myRow.Field<string>("Titulo") == linha.Nome
                    select myRow.Field<decimal>("Valor");
                coluna.name = linha.Nome;
                coluna.data = queryRows.ToArray();
                retorno.series.Add(coluna);
            }
            // As with the other column charts, values align with the months only if every Titulo
            // has one row per month in the same order.
            return retorno;
        }

        #endregion

        #region LINHA

        /// <summary>
        /// Builds a line chart with one category per Filial, from procedure
        /// SelectGraficoPrecoFilial. The pivot matches the column methods, but the DTO and series
        /// types are the line variants.
        /// </summary>
        public RetornoGraficoLinhaDTO SelectGraficoPrecoFilial(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Seven array filters, diretoria through produto, follow the same
            // null-or-joined-string rule.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null ? Geral.ConvertIntArrayToString(IdDiretoria) : null)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null)));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null ? Geral.ConvertIntArrayToString(IdRede) : null)));
            ListaParametros.Add(new SqlParameter("@IdMarca", (IdMarca != null ? Geral.ConvertIntArrayToString(IdMarca) : null)));
            ListaParametros.Add(new SqlParameter("@IdProduto", (IdProduto != null ? Geral.ConvertIntArrayToString(IdProduto) : null)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The procedure must return Filial, Titulo and Valor columns.
            DataTable result = ExecuteDataTable("SelectGraficoPrecoFilial", ListaParametros);
            RetornoGraficoLinhaDTO retorno = new RetornoGraficoLinhaDTO();
            retorno.series = new List<SeriesGraficoLinha>();
            List<string> eixoX = new List<string>();
            foreach (DataRow item in result.Rows)
            {
                // A branch label repeated across titles is added once; the first row that names it
                // fixes its position.
                if (!eixoX.Contains(item["Filial"].ToString()))
                {
                    eixoX.Add(item["Filial"].ToString());
                }
            }
            retorno.categories = eixoX.ToArray();
            var colunas = result.AsEnumerable()
                .GroupBy(row => row.Field<string>("Titulo"))
                .Select(g => new { g, count = g.Count() })
                .Select(a => new { Nome = a.g.Key, Qtd = a.count });
            foreach (var linha in colunas)
            {
                // The variable is called coluna but holds a SeriesGraficoLinha, so the result fits
                // the line DTO's series list.
                SeriesGraficoLinha coluna = new SeriesGraficoLinha();
                var queryRows =
                    from myRow in result.AsEnumerable()
                    where myRow.Field<string>("Titulo") == linha.Nome
                    select myRow.Field<decimal>("Valor");
                coluna.name = linha.Nome;
                // Each point is a decimal Valor, and positions map to branches only under the
                // one-row-per-branch ordering noted earlier.
                coluna.data = queryRows.ToArray();
                retorno.series.Add(coluna);
            }
            return retorno;
        }

        /// <summary>
        /// Builds a column chart with one category per Marca, from procedure
        /// SelectGraficoPrecoCliente. It takes two more array filters than the branch price chart,
        /// bandeira and cliente.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPrecoCliente(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null ? Geral.ConvertIntArrayToString(IdDiretoria) : null)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null)));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null ? Geral.ConvertIntArrayToString(IdRede) : null)));
            ListaParametros.Add(new SqlParameter("@IdMarca", (IdMarca != null ? Geral.ConvertIntArrayToString(IdMarca) : null)));
            ListaParametros.Add(new SqlParameter("@IdProduto", (IdProduto != null ? Geral.ConvertIntArrayToString(IdProduto) : null)));
            // Bandeira and cliente arrays use the same conversion, and null leaves that filter
            // unset in the procedure.
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira != null ? Geral.ConvertIntArrayToString(IdBandeira) : null)));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente != null ? Geral.ConvertIntArrayToString(IdCliente) : null)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable result = ExecuteDataTable("SelectGraficoPrecoCliente", ListaParametros);
            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> eixoX = new List<string>();
            foreach (DataRow item in result.Rows)
            {
                // Brands become the categories, so the procedure must return a Marca column next
                // to Titulo and Valor.
                if (!eixoX.Contains(item["Marca"].ToString()))
                {
                    eixoX.Add(item["Marca"].ToString());
                }
            }
            retorno.categories = eixoX.ToArray();
            var colunas = result.AsEnumerable()
                .GroupBy(row => row.Field<string>("Titulo"))
                .Select(g => new { g, count = g.Count() })
                .Select(a => new { Nome = a.g.Key, Qtd = a.count });
            foreach (var linha in colunas)
            {
                SeriesGraficoColuna coluna = new SeriesGraficoColuna();
                // Each title's values follow the table order, so the procedure must sort rows by
                // brand the same way for every title.
                var queryRows =
                    from myRow in result.AsEnumerable()
                    where myRow.Field<string>("Titulo") == linha.Nome
                    select myRow.Field<decimal>("Valor");
                coluna.name = linha.Nome;
                coluna.data = queryRows.ToArray();
                retorno.series.Add(coluna);
            }
            return retorno;
        }

        /// <summary>
        /// Builds a column chart with one category per Canal, from procedure
        /// SelectGraficoPrecoCanal. It takes the same filters as the branch price chart.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoPrecoCanal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdRede, int[] IdMarca, int[] IdProduto, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria != null ? Geral.ConvertIntArrayToString(IdDiretoria) : null)));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null)));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null)));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede != null ? Geral.ConvertIntArrayToString(IdRede) : null)));
            ListaParametros.Add(new SqlParameter("@IdMarca", (IdMarca != null ? Geral.ConvertIntArrayToString(IdMarca) : null)));
            ListaParametros.Add(new SqlParameter("@IdProduto", (IdProduto != null ? Geral.ConvertIntArrayToString(IdProduto) : null)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The procedure must return Canal, Titulo and Valor columns.
            DataTable result = ExecuteDataTable("SelectGraficoPrecoCanal", ListaParametros);
            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> eixoX = new List<string>();
            foreach (DataRow item in result.Rows)
            {
                // Channels are collected in first-seen order, and a DBNull channel becomes an
                // empty-string category.
                if (!eixoX.Contains(item["Canal"].ToString()))
                {
                    eixoX.Add(item["Canal"].ToString());
                }
            }
            retorno.categories = eixoX.ToArray();
            var colunas = result.AsEnumerable()
                .GroupBy(row => row.Field<string>("Titulo"))
                .Select(g => new { g, count = g.Count() })
                .Select(a => new { Nome = a.g.Key, Qtd = a.count });
            foreach (var linha in colunas)
            {
                SeriesGraficoColuna coluna = new SeriesGraficoColuna();
                // As elsewhere, a channel without a row for some Titulo shifts that series' later
                // values onto the wrong channels.
                var queryRows =
                    from myRow in result.AsEnumerable()
                    where myRow.Field<string>("Titulo") == linha.Nome
                    select myRow.Field<decimal>("Valor");
                coluna.name = linha.Nome;
                coluna.data = queryRows.ToArray();
                retorno.series.Add(coluna);
            }
            // The caller gets every title as a separate series, and the chart reads each series'
            // values against categories by index.
            return retorno;
        }

        #endregion

    }
}
