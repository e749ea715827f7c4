/*
 * Turns the result tables of named database queries about agendas, check-ins and leads into chart
 * models, each method taking the same company, branch, user and date-range filters. Every method
 * first replaces the inherited ListaParametros list with five fresh parameters and hands it to
 * ExecuteDataTable, so the list must be rebuilt before each call. Column charts collect distinct
 * category labels in first-seen row order and build one series per distinct Titulo. Pie charts
 * build a single named series with one slice per returned row.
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
        /// Builds a column chart whose categories are the distinct DataReferencia values and whose
        /// series are the distinct Titulo values, each holding that title's Valor numbers in row
        /// order.
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectAgendasHorasTrabalhadasEmpresa(int IdEmpresa, int[] IdFilial,
          int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned rather than cleared, so parameters from an earlier call on
            // this instance are never sent again.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null branch array becomes a null parameter value, and a non-null array is turned
            // into a single string by Geral.ConvertIntArrayToString. The conditional's type is
            // string, so the object-valued SqlParameter constructor is chosen.
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtDados = ExecuteDataTable("SelectAgendasHorasTrabalhadasEmpresa", ListaParametros);

            RetornoGraficoColunaDeitadoDTO model = new RetornoGraficoColunaDeitadoDTO();
            model.series = new List<SeriesGraficoColuna>();

            var dados = dtDados.AsEnumerable();

            List<string> categories = new List<string>();
            // List.Contains keeps each label once, in the order it first appears. Rows d1,d1,d2
            // give the categories [d1, d2].
            foreach (DataRow row in dtDados.Rows)
            {
                if (!categories.Contains(row["DataReferencia"].ToString()))
                {
                    categories.Add(row["DataReferencia"].ToString());
                }
            }

            model.categories = categories.ToArray();
            // GroupBy yields keys in order of first appearance, so series come out in the order
            // their titles first occur. The count projection is dropped by the second Select,
            // leaving only the key. A DBNull Titulo is read as null and forms its own group.
            foreach (var linha in dados.GroupBy(b => b.Field<string>("Titulo")).Select(g => new { g, count = g.Count() }).Select(a => new { a.g.Key }))
            {
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                // The whole table is scanned again for each title. Field<decimal> throws if Valor
                // is DBNull or not stored as decimal.
                var DadosColuna = from myRow in dtDados.AsEnumerable()
                                  where myRow.Field<string>("Titulo") == linha.Key
                                  select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                // Values are matched to categories only by position. Rows (d1,A,1), (d1,B,2),
                // (d2,A,3) give A = [1,3] and B = [2], so B's single value lines up with d1 only.
                // This alignment holds only when every title has one row per category, in category
                // order.
                serie.data = DadosColuna.ToArray();
                model.series.Add(serie);
            }


            // An empty result table yields empty categories and an empty series list, not null.
            return model;
        }

        /// <summary>
        /// Same pipeline as SelectAgendasHorasTrabalhadasEmpresa, reading DataReferencia, Titulo
        /// and Valor, but run against the SelectAgendasPermanenciaLojaEmpresa query.
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectAgendasPermanenciaLojaEmpresa(int IdEmpresa, int[] IdFilial,
           int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtDados = ExecuteDataTable("SelectAgendasPermanenciaLojaEmpresa", ListaParametros);

            RetornoGraficoColunaDeitadoDTO model = new RetornoGraficoColunaDeitadoDTO();
            model.series = new List<SeriesGraficoColuna>();

            var dados = dtDados.AsEnumerable();

            // Category labels are the distinct DataReferencia texts in first-seen order. Series
            // values below align with them only by position.
            List<string> categories = new List<string>();
            foreach (DataRow row in dtDados.Rows)
            {
                if (!categories.Contains(row["DataReferencia"].ToString()))
                {
                    categories.Add(row["DataReferencia"].ToString());
                }
            }

            model.categories = categories.ToArray();
            // There is one series per distinct Titulo, ordered by first occurrence. Its values are
            // every matching row's Valor, read as decimal.
            foreach (var linha in dados.GroupBy(b => b.Field<string>("Titulo")).Select(g => new { g, count = g.Count() }).Select(a => new { a.g.Key }))
            {
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                var DadosColuna = from myRow in dtDados.AsEnumerable()
                                  where myRow.Field<string>("Titulo") == linha.Key
                                  select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                serie.data = DadosColuna.ToArray();
                model.series.Add(serie);
            }


            return model;
        }

        /// <summary>
        /// Same pipeline again, against the SelectAgendasPermanenciaLojaUsuario query. The user
        /// filter is sent the same way as in the company-level methods.
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectAgendasPermanenciaLojaUsuario(int IdEmpresa, int[] IdFilial,
           int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtDados = ExecuteDataTable("SelectAgendasPermanenciaLojaUsuario", ListaParametros);

            RetornoGraficoColunaDeitadoDTO model = new RetornoGraficoColunaDeitadoDTO();
            model.series = new List<SeriesGraficoColuna>();

            var dados = dtDados.AsEnumerable();

            List<string> categories = new List<string>();
            foreach (DataRow row in dtDados.Rows)
            {
                // DataReferencia is converted with ToString, so a DBNull value becomes an
                // empty-string category.
                if (!categories.Contains(row["DataReferencia"].ToString()))
                {
                    categories.Add(row["DataReferencia"].ToString());
                }
            }

            model.categories = categories.ToArray();
            foreach (var linha in dados.GroupBy(b => b.Field<string>("Titulo")).Select(g => new { g, count = g.Count() }).Select(a => new { a.g.Key }))
            {
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                var DadosColuna = from myRow in dtDados.AsEnumerable()
                                  where myRow.Field<string>("Titulo") == linha.Key
                                  select myRow.Field<decimal>("Valor");

                serie.name = linha.Key;
                // The number of values per series equals that title's row count, which can differ
                // from the number of categories.
                serie.data = DadosColuna.ToArray();
                model.series.Add(serie);
            }


            return model;
        }

        /// <summary>
        /// Builds a one-series pie chart with one slice per returned row, named by Titulo and sized
        /// by Valor.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectCheckInForaRaioEmpresa(int IdEmpresa, int[] IdFilial,
           int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtGrafico = ExecuteDataTable("SelectCheckInForaRaioEmpresa", ListaParametros);

            RetornoGraficoPizzaDTO model = new RetornoGraficoPizzaDTO();
            model.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            // The series name is fixed text. It does not depend on the returned data.
            serie.name = "Aderência Check-In";

            // This query is an identity projection of the table's rows, so slices keep the table's
            // row order.
            var dadosGraficoQuery = from b in dtGrafico.AsEnumerable() select b;
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var linha in dadosGraficoQuery)
            {

                DataGraficoPizzaDTO datagrafico = new DataGraficoPizzaDTO();
                datagrafico.name = linha["Titulo"].ToString();
                // Valor goes through its string form and Convert.ToDecimal, which parses with the
                // current culture. A DBNull value becomes an empty string and throws a
                // FormatException. Text that is not a number in that culture also throws.
                datagrafico.y = Convert.ToDecimal(linha["Valor"].ToString());
                serie.data.Add(datagrafico);
            }

            // An empty table still produces one series, with an empty data list.
            model.series.Add(serie);

            return model;
        }


        /// <summary>
        /// Mirror of SelectCheckInForaRaioEmpresa for the SelectCheckOutForaRaioEmpresa query, with
        /// its own fixed series name.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectCheckOutForaRaioEmpresa(int IdEmpresa, int[] IdFilial,
          int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtGrafico = ExecuteDataTable("SelectCheckOutForaRaioEmpresa", ListaParametros);

            RetornoGraficoPizzaDTO model = new RetornoGraficoPizzaDTO();
            model.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Aderência Check-Out";

            var dadosGraficoQuery = from b in dtGrafico.AsEnumerable() select b;
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var linha in dadosGraficoQuery)
            {

                DataGraficoPizzaDTO datagrafico = new DataGraficoPizzaDTO();
                datagrafico.name = linha["Titulo"].ToString();
                // Same string round trip as the check-in chart, so a null or non-numeric Valor
                // throws here as well.
                datagrafico.y = Convert.ToDecimal(linha["Valor"].ToString());
                serie.data.Add(datagrafico);
            }

            model.series.Add(serie);

            return model;
        }


        /// <summary>
        /// Column chart like the agenda charts, but it returns RetornoGraficoColunaDTO and reads
        /// Mes for categories and Qtde for values.
        /// </summary>
        public RetornoGraficoColunaDTO SelectLeadsPorMes(int IdEmpresa, int[] IdFilial,
          int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtDados = ExecuteDataTable("SelectLeadsPorMes", ListaParametros);

            RetornoGraficoColunaDTO model = new RetornoGraficoColunaDTO();
            model.series = new List<SeriesGraficoColuna>();

            var dados = dtDados.AsEnumerable();

            List<string> categories = new List<string>();
            foreach (DataRow row in dtDados.Rows)
            {
                // Months are gathered in first-seen row order. Their order in the chart depends on
                // how the query sorts its rows.
                if (!categories.Contains(row["Mes"].ToString()))
                {
                    categories.Add(row["Mes"].ToString());
                }
            }

            model.categories = categories.ToArray();
            foreach (var linha in dados.GroupBy(b => b.Field<string>("Titulo")).Select(g => new { g, count = g.Count() }).Select(a => new { a.g.Key }))
            {
                SeriesGraficoColuna serie = new SeriesGraficoColuna();
                var DadosColuna = from myRow in dtDados.AsEnumerable()
                                  where myRow.Field<string>("Titulo") == linha.Key
                                  select myRow.Field<decimal>("Qtde");

                serie.name = linha.Key;
                // As with the other column charts, each value is matched to a month only by
                // position within its title's rows.
                serie.data = DadosColuna.ToArray();
                model.series.Add(serie);
            }


            return model;
        }


        /// <summary>
        /// Pie chart of the SelectLeadsPorTipoFase rows, with slices named by Nome and sized by
        /// Qtde, under a single series named "Quantidade".
        /// </summary>
        public RetornoGraficoPizzaDTO SelectLeadsPorTipoFase(int IdEmpresa, int[] IdFilial,
          int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtGrafico = ExecuteDataTable("SelectLeadsPorTipoFase", ListaParametros);

            RetornoGraficoPizzaDTO model = new RetornoGraficoPizzaDTO();
            model.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Quantidade";

            var dadosGraficoQuery = from b in dtGrafico.AsEnumerable() select b;
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var linha in dadosGraficoQuery)
            {

                DataGraficoPizzaDTO datagrafico = new DataGraficoPizzaDTO();
                datagrafico.name = linha["Nome"].ToString();
                // Unlike the column charts, Qtde is parsed from text, so any numeric column type
                // works as long as it is not null.
                datagrafico.y = Convert.ToDecimal(linha["Qtde"].ToString());
                serie.data.Add(datagrafico);
            }

            model.series.Add(serie);

            return model;
        }



        /// <summary>
        /// Same shape as SelectLeadsPorTipoFase, over the rows of the SelectLeadsPorTipoOrigem
        /// query.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectLeadsPorTipoOrigem(int IdEmpresa, int[] IdFilial,
         int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null) ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null) ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable dtGrafico = ExecuteDataTable("SelectLeadsPorTipoOrigem", ListaParametros);

            RetornoGraficoPizzaDTO model = new RetornoGraficoPizzaDTO();
            model.series = new List<SeriesGraficoPizza>();

            SeriesGraficoPizza serie = new SeriesGraficoPizza();
            serie.name = "Quantidade";

            var dadosGraficoQuery = from b in dtGrafico.AsEnumerable() select b;
            serie.data = new List<DataGraficoPizzaDTO>();
            foreach (var linha in dadosGraficoQuery)
            {

                DataGraficoPizzaDTO datagrafico = new DataGraficoPizzaDTO();
                datagrafico.name = linha["Nome"].ToString();
                // A null Qtde becomes an empty string and makes Convert.ToDecimal throw, which
                // aborts the whole chart.
                datagrafico.y = Convert.ToDecimal(linha["Qtde"].ToString());
                serie.data.Add(datagrafico);
            }

            model.series.Add(serie);

            // The model always holds exactly one series, even when no rows are returned.
            return model;
        }
    }


}
