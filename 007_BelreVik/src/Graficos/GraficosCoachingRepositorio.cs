/*
 * Builds coaching chart data for a company and user from stored procedures.
 * SelectAderenciaCoaching maps its result rows directly into DTOs. SelectCoachingMediaPromotor
 * turns a flat result of (Avaliado, Titulo, Valor) rows into a column chart. Its categories are
 * the distinct Avaliado names, and there is one series per Titulo holding its Valor figures. Each
 * method resets the shared ListaParametros field before running its query.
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
    public class GraficosCoachingRepositorio : BaseRepositorio<BaseEntidade>
    {
        public List<SelectAderenciaCoachingDTO> SelectAderenciaCoaching(int IdEmpresa, int IdUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<SelectAderenciaCoachingDTO>(
                this.ExecuteDataTable("SelectAderenciaCoaching", ListaParametros));
        }

        public RetornoGraficoColunaDTO SelectCoachingMediaPromotor(int IdUsuario, int IdEmpresa, int[] IdPromotor, int[] IdFilial, int[] IdRegional,
            DateTime DataInicio, DateTime DataTermino, int IdCargo)
        {
            this.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // The filter arrays go to the procedure as one string built by
            // Geral.ConvertIntArrayToString; a null array stays null instead.
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataFim", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo));

            var data = this.ExecuteDataTable("SelectCoachingMediaPromotor", ListaParametros);

            var RetornoGraficoColuna = new QualeMex.Graficos.RetornoGraficoColunaDTO();
            RetornoGraficoColuna.series = new List<SeriesGraficoColuna>();

            List<string> ListaCategoria = new List<string>();
            // Collects the distinct Avaliado names in the order they first appear in the rows;
            // these become the chart's x-axis categories.
            foreach (DataRow item in data.Rows)
            {
                if (!ListaCategoria.Contains(item["Avaliado"].ToString()))
                {
                    ListaCategoria.Add(item["Avaliado"].ToString());
                }
            }

            RetornoGraficoColuna.categories = ListaCategoria.ToArray();

            // Groups the rows by Titulo; LINQ grouping keeps keys in order of first appearance,
            // which fixes the order of the series.
            var linhas = (from myRow in data.AsEnumerable()
                          group myRow by myRow.Field<string>("Titulo") into g
                          select new { g, count = g.Count() }).
                          Select(a => new
                          {
                              Key = a.g.Key,
                              Count = a.count
                          }).ToList();
            foreach (var linha in linhas)
            {
                var series = new SeriesGraficoColuna();
                // For example, rows (Ana,T1,5), (Bia,T1,7), (Ana,T2,3) give categories [Ana, Bia],
                // series T1 with data [5, 7] and series T2 with data [3].
                var ordenandoPor = (from myRow in data.AsEnumerable()
                                    where myRow.Field<string>("Titulo") == linha.Key
                                    select myRow);

                // Values are listed by row position, not looked up by Avaliado, so a Titulo's
                // values line up with the categories only if its rows come in the same Avaliado
                // order.
                var values =
                      from myRow in ordenandoPor
                      select myRow.Field<decimal>("Valor");
                series.name = linha.Key;
                series.data = values.ToArray();
                RetornoGraficoColuna.series.Add(series);

            }
            return RetornoGraficoColuna;
        }

    }
}
