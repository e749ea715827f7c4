/*
 * Builds the data behind dashboard charts by running named queries through the inherited
 * ExecuteDataTable and reshaping each returned DataTable into chart DTOs. Every method first
 * replaces the ListaParametros member with a fresh list of SqlParameters and then executes, so
 * parameters from an earlier call on the same instance are never reused. The column and line
 * methods share one pattern. Distinct values of a label column become the categories in first-seen
 * order. Rows are grouped by Titulo into one series each, whose values are taken in table order.
 * SelectHistoricoLeadsPorAtividade turns rows into pie slices, SelectDashAppPizza hands the table
 * to ToList, and SelectDashAppPorCargo calls SelectDashAppPorCargoSegundoNivel to attach drilldown
 * series to every first-level bar.
 */
using QualeMex.Graficos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenraVel.Funcoes;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : Base.BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Builds a column chart DTO with Nome values as categories and one Qtde series per Titulo.
        /// Values are positional: the n-th value of a series sits under the n-th category, so the
        /// result needs one row per Nome and Titulo, with each Titulo's rows in category order.
        /// Example: rows (A,X,3),(B,X,5),(A,Y,1),(B,Y,2) as Nome,Titulo,Qtde give categories [A,B],
        /// series X=[3,5] and Y=[1,2].
        /// </summary>
        public RetornoGraficoColunaDeitadoDTO SelectLeadsPorUsuario(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // A null filter array yields a null parameter value instead of a converted string; any
            // non-null array is passed through Geral.ConvertIntArrayToString.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            // Runs the command named SelectLeadsPorUsuario with the list just built; the result
            // DTO is created on the same line.
            var tabela = ExecuteDataTable("SelectLeadsPorUsuario", ListaParametros);            RetornoGraficoColunaDeitadoDTO retorno = new RetornoGraficoColunaDeitadoDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> listaCategories = new List<string>();
            foreach (DataRow row in tabela.Rows)
            {
                // List.Contains keeps each Nome once and preserves first-appearance order; the
                // check is a linear scan, so cost grows with rows times distinct names.
                if (!listaCategories.Contains(row["Nome"].ToString()))
                {
                    listaCategories.Add(row["Nome"].ToString());
                }
            }
            // ToArray fixes the categories before any series is built; a table with no rows leaves
            // both categories and series empty.
            retorno.categories = listaCategories.ToArray();
            // GroupBy yields keys in the order each Titulo first appears in the table, which sets
            // the order of the series.
            foreach (var linha in (from myRow in tabela.AsEnumerable()
                                   group myRow by myRow.Field<string>("Titulo") into g
                                   select new { g, count = g.Count() } into a
                                   select new { Key = a.g.Key, count = a.count }).ToArray())
            {
                var row = linha;
                SeriesGraficoColuna serieGrafico = new SeriesGraficoColuna();
                // Rescans the whole table for this Titulo. Field<decimal> throws if Qtde is DBNull
                // or not stored as decimal, so the query must return a non-null decimal column.
                var qntMes = from myRow in tabela.AsEnumerable()
                             where myRow.Field<string>("Titulo") == row.Key
                             select myRow.Field<decimal>("Qtde");
                // The series name is the Titulo passed through ChargeTag, while the filter above
                // still compares the raw Titulo.
                serieGrafico.name = row.Key.ChargeTag();
                serieGrafico.data = qntMes.ToArray();
                retorno.series.Add(serieGrafico);


            }

            return retorno;
        }

        /// <summary>
        /// Produces a single pie series named Quantidade with one slice per row, in table order;
        /// duplicate Nome values stay as separate slices.
        /// </summary>
        public RetornoGraficoPizzaDTO SelectHistoricoLeadsPorAtividade(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tabela = ExecuteDataTable("SelectHistoricoLeadsPorAtividade", ListaParametros);
            RetornoGraficoPizzaDTO retorno = new RetornoGraficoPizzaDTO();
            retorno.series = new List<SeriesGraficoPizza>();
            SeriesGraficoPizza serieGrafico = new SeriesGraficoPizza();
            serieGrafico.name = "Quantidade";

            // Selects every row unchanged, so slice order is exactly the row order of the result.
            var qntMes = from myRow in tabela.AsEnumerable() select myRow;
            serieGrafico.data = new List<DataGraficoPizzaDTO>();
            foreach (var item in qntMes)
            {
                DataGraficoPizzaDTO d = new DataGraficoPizzaDTO();
                d.name = item["Nome"].ToString();
                // Qtde goes through ToString and Convert.ToDecimal(string), both using the current
                // culture, so a numeric value round-trips while non-numeric text throws
                // FormatException.
                d.y = Convert.ToDecimal(item["Qtde"].ToString());
                serieGrafico.data.Add(d);
            }

            retorno.series.Add(serieGrafico);

            return retorno;
        }

        /// <summary>
        /// Passes the table to the ToList extension to build SelectGraficoPizzaDTO items; no
        /// reshaping happens here, unlike SelectHistoricoLeadsPorAtividade.
        /// </summary>
        public List<SelectGraficoPizzaDTO> SelectDashAppPizza(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            var tabela = ExecuteDataTable("SelectDashAppPizza", ListaParametros);
            List<SelectGraficoPizzaDTO> retorno = tabela.ToList<SelectGraficoPizzaDTO>();
            return retorno;
        }

        /// <summary>
        /// Builds first-level bars and gives every bar the full set of drilldown series, not only
        /// the one matching its drilldown value.
        /// </summary>
        public List<GraficoColunaNivelDTO> SelectDashAppPorCargo(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            // The table is read before SelectDashAppPorCargoSegundoNivel runs, which matters
            // because that call replaces ListaParametros again.
            var tabela = ExecuteDataTable("SelectDashAppPorCargo", ListaParametros);
            List<GraficoColunaNivelDTO> tempLigar = tabela.ToList<GraficoColunaNivelDTO>();
            List<GraficoColunaNivelDTO> temp = new List<GraficoColunaNivelDTO>();
            List<SeriesGraficoColunaNivelDTO> series = SelectDashAppPorCargoSegundoNivel(IdEmpresa, DataReferencia, IdUsuario);
            foreach (var item in tempLigar)
            {
                var temp2 = new GraficoColunaNivelDTO();
                temp2.name = item.name;
                temp2.y = item.y;
                temp2.drilldown = item.drilldown;
                // ToList gives each bar its own list, but the series objects inside are the same
                // instances for all bars, so changing one series' data changes it under every bar.
                temp2.series = series.ToList();
                temp.Add(temp2);
            }
            // The returned list is a separate copy of temp that holds the same bar objects.
            List<GraficoColunaNivelDTO> retorno = temp.ToList();
            return retorno;
        }

        /// <summary>
        /// Groups rows by id in first-seen order; each group's name comes from its first row, and
        /// later names for the same id are ignored.
        /// </summary>
        public List<SeriesGraficoColunaNivelDTO> SelectDashAppPorCargoSegundoNivel(int IdEmpresa, DateTime DataReferencia, int IdUsuario)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            var tabela = ExecuteDataTable("SelectDashAppPorCargoSegundoNivel", ListaParametros);
            List<SeriesGraficoColunaNivelDTO> SelectSegundoNivel = tabela.ToList<SeriesGraficoColunaNivelDTO>();
            List<SeriesGraficoColunaNivelDTO> series = new List<SeriesGraficoColunaNivelDTO>();
            // One series per drilldown id, holding the (Nome, Valor) pairs of its rows.
            foreach (var item in SelectSegundoNivel.ToList())
            {
                // FirstOrDefault searches the series built so far, so rows with the same id need
                // not be adjacent. Example: rows (1,A,x,2),(2,B,z,4),(1,C,y,3) as
                // id,name,Nome,Valor give series 1 named A with [(x,2),(y,3)] and series 2 named B
                // with [(z,4)].
                var temp = series.FirstOrDefault(s => s.id == item.id);
                if (temp == null)
                {
                    temp = new SeriesGraficoColunaNivelDTO { id = item.id, name = item.name };
                    series.Add(temp);
                }
                // data is never assigned here, so the code relies on SeriesGraficoColunaNivelDTO
                // creating that list itself; both tuple parts are stored as strings.
                temp.data.Add(new Tuple<string, string>(item.Nome.ToString(), item.Valor.ToString()));
            }
            return series;
        }

        /// <summary>
        /// Builds a line chart with Filial values as categories and one Valor series per Titulo,
        /// following the same positional pattern as SelectLeadsPorUsuario.
        /// </summary>
        public RetornoGraficoLinhaDTO SelectAgendasPorcentagemFilialEmpresa(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tabela = ExecuteDataTable("SelectAgendasPorcentagemFilialEmpresa", ListaParametros); RetornoGraficoLinhaDTO retorno = new RetornoGraficoLinhaDTO();
            retorno.series = new List<SeriesGraficoLinha>();
            List<string> listaCategories = new List<string>();
            foreach (DataRow row in tabela.Rows)
            {
                if (!listaCategories.Contains(row["Filial"].ToString()))
                {
                    listaCategories.Add(row["Filial"].ToString());
                }
            }
            retorno.categories = listaCategories.ToArray();
            foreach (var linha in (from myRow in tabela.AsEnumerable()
                                   group myRow by myRow.Field<string>("Titulo") into g
                                   select new { g, count = g.Count() } into a
                                   select new { Key = a.g.Key, count = a.count }).ToArray())
            {
                var row = linha;
                SeriesGraficoLinha serieGrafico = new SeriesGraficoLinha();
                // Field<decimal> on Valor throws for DBNull or for a column not typed as decimal.
                var qntMes = from myRow in tabela.AsEnumerable()
                             where myRow.Field<string>("Titulo") == row.Key
                             select myRow.Field<decimal>("Valor");
                serieGrafico.name = row.Key.ChargeTag();
                serieGrafico.data = qntMes.ToArray();
                retorno.series.Add(serieGrafico);


            }

            return retorno;
        }

        /// <summary>
        /// Builds a column chart with Pesquisa values as categories. Unlike the other methods here,
        /// IdUsuario is a single int, so it is always sent as a plain value and never as a
        /// converted array string.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoEfetividadePesquisa(int IdEmpresa, int[] IdFilial, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tabela = ExecuteDataTable("SelectGraficoEfetividadePesquisa", ListaParametros); RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> listaCategories = new List<string>();
            foreach (DataRow row in tabela.Rows)
            {
                if (!listaCategories.Contains(row["Pesquisa"].ToString()))
                {
                    listaCategories.Add(row["Pesquisa"].ToString());
                }
            }
            retorno.categories = listaCategories.ToArray();
            // Series follow the first appearance of each Titulo, and each value lines up with a
            // category only by its position.
            foreach (var linha in (from myRow in tabela.AsEnumerable()
                                   group myRow by myRow.Field<string>("Titulo") into g
                                   select new { g, count = g.Count() } into a
                                   select new { Key = a.g.Key, count = a.count }).ToArray())
            {
                var row = linha;
                SeriesGraficoColuna serieGrafico = new SeriesGraficoColuna();
                var qntMes = from myRow in tabela.AsEnumerable()
                             where myRow.Field<string>("Titulo") == row.Key
                             select myRow.Field<decimal>("Valor");
                serieGrafico.name = row.Key.ChargeTag();
                serieGrafico.data = qntMes.ToArray();
                retorno.series.Add(serieGrafico);


            }

            return retorno;
        }

        /// <summary>
        /// Semana values become categories in first-seen order, so their order on the chart is the
        /// order the query returns them in.
        /// </summary>
        public RetornoGraficoColunaDTO SelectAgendasPorcentagemSemanal(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tabela = ExecuteDataTable("SelectAgendasPorcentagemSemanal", ListaParametros);
            RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> listaCategories = new List<string>();

            foreach (DataRow row in tabela.Rows)
            {
                if (!listaCategories.Contains(row["Semana"].ToString()))
                {
                    listaCategories.Add(row["Semana"].ToString());
                }
            }
            retorno.categories = listaCategories.ToArray();
            // Each Titulo becomes one series whose Valor list is read in table order.
            foreach (var linha in (from myRow in tabela.AsEnumerable()
                                   group myRow by myRow.Field<string>("Titulo") into g
                                   select new { g, count = g.Count() } into a
                                   select new { Key = a.g.Key, count = a.count }).ToArray())
            {
                var row = linha;
                SeriesGraficoColuna serieGrafico = new SeriesGraficoColuna();
                var qntMes = from myRow in tabela.AsEnumerable()
                             where myRow.Field<string>("Titulo") == row.Key
                             select myRow.Field<decimal>("Valor");
                serieGrafico.name = row.Key.ChargeTag();
                serieGrafico.data = qntMes.ToArray();
                retorno.series.Add(serieGrafico);
            }
            return retorno;
        }

        /// <summary>
        /// Builds a column chart with Tipo values as categories and one Valor series per Titulo. A
        /// series with fewer rows than categories ends early, and its values fill the categories
        /// from the first one.
        /// </summary>
        public RetornoGraficoColunaDTO SelectGraficoMetaReal(int IdEmpresa, int[] IdFilial, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tabela = ExecuteDataTable("SelectGraficoMetaReal", ListaParametros); RetornoGraficoColunaDTO retorno = new RetornoGraficoColunaDTO();
            retorno.series = new List<SeriesGraficoColuna>();
            List<string> listaCategories = new List<string>();
            foreach (DataRow row in tabela.Rows)
            {
                if (!listaCategories.Contains(row["Tipo"].ToString()))
                {
                    listaCategories.Add(row["Tipo"].ToString());
                }
            }
            retorno.categories = listaCategories.ToArray();
            foreach (var linha in (from myRow in tabela.AsEnumerable()
                                   group myRow by myRow.Field<string>("Titulo") into g
                                   select new { g, count = g.Count() } into a
                                   select new { Key = a.g.Key, count = a.count }).ToArray())
            {
                var row = linha;
                SeriesGraficoColuna serieGrafico = new SeriesGraficoColuna();
                var qntMes = from myRow in tabela.AsEnumerable()
                             where myRow.Field<string>("Titulo") == row.Key
                             select myRow.Field<decimal>("Valor");
                serieGrafico.name = row.Key.ChargeTag();
                serieGrafico.data = qntMes.ToArray();
                retorno.series.Add(serieGrafico);


            }

            // Returns the DTO with its series ordered by first appearance of each Titulo.
            return retorno;
        }
    }

}
