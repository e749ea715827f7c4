/*
 * Builds the data for the PDV Ideal charts by sending company, user, filter-id arrays and a date
 * range to ExecuteDataTable and then shaping the returned DataTable. SelectGraficoPDVIdealShare
 * turns the rows into a column-chart object with one category per distinct Formulario and one
 * series per distinct Titulo. SelectGraficoPDVIdealIPE hands each row to the ToList extension to
 * build pizza-chart DTOs. Both methods rebuild the shared ListaParametros member at the start, so
 * it only holds the latest call's parameters.
 */
using System;
using System.Collections.Generic;
using BelreVik.Base;
using WellaNix.Usuarios;
using System.Linq;
using WellaNix;
using WellaNix.Clientes;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using System.Data;
using System.Net.Http.Headers;
using QualeMex.Usuarios;
using QualeMex.Graficos;
using WellaNix.Base;

namespace BelreVik.Graficos
{
    public partial class GraficosPesquisaRepositorio : BaseRepositorio<BaseEntidade>
    {
        public RetornoGraficoColunaDTO SelectGraficoPDVIdealShare(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            // Both methods here send the same eleven parameters. A null filter array is passed as
            // a null value, and a non-null one is first converted by
            // Geral.ConvertIntArrayToString.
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
            DataTable lista = ExecuteDataTable("SelectGraficoPDVIdealShare", ListaParametros);

            var res = new RetornoGraficoColunaDTO();
            res.series = new List<SeriesGraficoColuna>();
            List<string> categories = new List<string>();
            // Collects the distinct Formulario values in the order they first appear, so
            // Formulario values F1, F2, F1 give the categories [F1, F2].
            foreach (DataRow registro in lista.Rows)
            {
                if (!categories.Contains(registro["Formulario"].ToString()))
                {
                    categories.Add(registro["Formulario"].ToString());
                }
            }
            res.categories = categories.ToArray();
            // GroupBy keeps its keys in order of first appearance, so the series follow the order
            // in which each Titulo first shows up in the table.
            foreach (var linha in lista.AsEnumerable().GroupBy(row => row.Field<string>("Titulo")).Select(g => new { g, count = g.Count() }).Select(a => new { Name = a.g.Key, count = a.count }))
            {
                SeriesGraficoColuna item = new SeriesGraficoColuna();
                // Rescans the whole table for each series and takes Valor in row order, so a
                // DBNull Valor makes Field<decimal> throw. For example, rows (F1, A, 10), (F2, A,
                // 20) and (F1, B, 5) give series A = [10, 20] and B = [5]. A data index lines up
                // with the categories only when each Titulo has one row per Formulario, in the
                // same order.
                EnumerableRowCollection<decimal> query = from myRow in lista.AsEnumerable()
                                                         where myRow.Field<string>("Titulo") == linha.Name
                                                         select myRow.Field<decimal>("Valor");
                item.name = linha.Name;
                item.data = query.ToArray();
                res.series.Add(item);
            }
            return res;
        }

        public List<SelectGraficoPizzaDTO> SelectGraficoPDVIdealIPE(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, int[] IdCanal, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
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
            DataTable lista = ExecuteDataTable("SelectGraficoPDVIdealIPE", ListaParametros);
            // Unlike the share chart, this method does no grouping; the DataTable goes straight to
            // the ToList extension.
            return lista.ToList<SelectGraficoPizzaDTO>();
        }
    }
}
