/*
 * Builds chart data by passing filter values to named database commands through the inherited
 * ExecuteDataTable and mapping the returned table rows to DTO lists with Geral.ToList. Every
 * method first replaces the shared ListaParametros list, then adds one SqlParameter per argument.
 * Each filter array is turned into a single string by Geral's conversion helpers, or sent as null
 * when the array is null. Most methods return the mapped rows unchanged.
 * SelectTempoAtendimentoFacilites instead pivots its rows into a column-chart shape, with one
 * label per distinct Nome and one dataset per distinct Data value.
 */
using QualeMex.Graficos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : BaseRepositorio<WellaNix.Usuarios.Usuario>
    {
        /// <summary>
        /// Passes the command name "SelectGraficoTarefaProgramadaMetrosCubo", which differs from
        /// this method's own name, so a search by the method name will not find the command. The
        /// five array filters are each sent as one string. A null array becomes a null parameter
        /// value rather than a converted string, which lets callers pass null for a filter they do
        /// not use.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTarefaProgramadaPorCubo(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma)
        {
            // ListaParametros is a member shared by every method of this class, so it is replaced
            // here rather than appended to. Adding to the old list would send a previous call's
            // parameters along with these.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The null check runs before Geral.ConvertIntArrayToString, so in this file the helper
            // is only ever given a non-null array; an empty array still reaches it.
            ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            // QrCode holds strings, so it goes through the string-array helper instead of the int
            // one used for the other filters.
            ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // TipoCronograma is a plain int with no null handling, unlike the array filters above
            // it.
            ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));

            // The returned table is mapped row by row to GraficosChatsJsDTO by Geral.ToList; the
            // method adds no processing of its own.
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTarefaProgramadaMetrosCubo", ListaParametros));
        }

        /// <summary>
        /// Narrower than the method above: it keeps the Predio and QrCode filters and
        /// TipoCronograma but takes no IdCliente, IdCargo or IdUsuarios lists, so those parameters
        /// are never added.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoSolicitacaoExterna(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int TipoCronograma)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoSolicitacaoExterna", ListaParametros));
        }

        /// <summary>
        /// Adds TipoLimpeza as a single int and an IdEmpresas list, and takes no TipoCronograma.
        /// TipoLimpeza sits right after the dates in the signature, so positional callers must
        /// follow this order rather than the one used by SelectGraficoTarefaProgramadaPorCubo.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTarefaProgramadaTipoLimpeza(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int TipoLimpeza, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@TipoLimpeza", TipoLimpeza));
            ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : Geral.ConvertIntArrayToString(Predio)));
            ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : Geral.ConvertStringArrayToString(QrCode)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            // The command name matches the method name here, and the rows are mapped to the same
            // DTO as the other list methods.
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTarefaProgramadaTipoLimpeza", ListaParametros));
        }

        /// <summary>
        /// This method and the five after it share the same signature and the same eight
        /// parameters, in the same order. They differ only in the command name passed to
        /// ExecuteDataTable, so a filter added to one is not seen by the others unless it is added
        /// to each.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPedidoRealSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            // The four array filters IdCliente, IdFamilia, IdProduto and IdUsuarios each travel as
            // one string, or as null when the caller passes null.
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPedidoRealSupervisor", ListaParametros));
        }

        /// <summary>
        /// Same parameters as SelectGraficoPedidoRealSupervisor; only the command name
        /// "SelectGraficoPedidoSupervisor" differs.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPedidoSupervisor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPedidoSupervisor", ListaParametros));
        }

        /// <summary>
        /// Same parameters as the two methods above, sent to "SelectGraficoPedidoRealVendedor".
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPedidoRealVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPedidoRealVendedor", ListaParametros));
        }

        /// <summary>
        /// Same parameters again, sent to "SelectGraficoPedidoVendedor".
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPedidoVendedor(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPedidoVendedor", ListaParametros));
        }

        /// <summary>
        /// Same parameters again, sent to "SelectGraficoMetaRealizadoPedido".
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoMetaRealizadoPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoMetaRealizadoPedido", ListaParametros));
        }

        /// <summary>
        /// Same parameters again, sent to "SelectGraficoCoberturaPedido".
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoCoberturaPedido(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdCliente, int[] IdFamilia, int[] IdProduto, int[] IdUsuarios)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdFamilia", IdFamilia == null ? null : Geral.ConvertIntArrayToString(IdFamilia)));
            ListaParametros.Add(new SqlParameter("@IdProduto", IdProduto == null ? null : Geral.ConvertIntArrayToString(IdProduto)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoCoberturaPedido", ListaParametros));
        }

        /// <summary>
        /// Here the filter arrays IdRegional, IdFilial, IdCargo and IdUsuarios come before the
        /// dates in the signature, and the list is named IdPredio rather than Predio. Positional
        /// callers must follow this order.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoAtividadeRealizadaFacilites(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // IdRegional and IdFilial appear only in this method of the file; like the other
            // arrays they become one string, or null.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));

            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoAtividadeRealizadaFacilites", ListaParametros));
        }

        /// <summary>
        /// Unlike the list methods, this one reshapes its rows before returning them. Each distinct
        /// Nome becomes a label and each distinct Data value becomes one dataset whose values line
        /// up with those labels. The signature takes IdUsuarios before IdCliente, while the
        /// parameters are added in a different order, so positional callers must follow the
        /// signature.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectTempoAtendimentoFacilites(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            var retorno = new GraficosChartsJSColunaDTO();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            // Rows are mapped to RetornoIndicadoresAdvisorTempoLojaDTO, whose Nome, Data, Valor
            // and Cor members drive the pivot below.
            var data = Geral.ToList<RetornoIndicadoresAdvisorTempoLojaDTO>(ExecuteDataTable("SelectTempoAtendimentoFacilites", ListaParametros));


            // Every dataset's value array is indexed in the same order as this labels array, so a
            // value's position identifies its Nome.
            retorno.labels = data.Select(s => s.Nome).Distinct().ToArray();

            // The array is sized from the distinct Data values of the same list that the loop
            // below enumerates again, so the number of slots matches the number of iterations.
            retorno.data = new GraficosChartsJSColunaDTO.datasetsColuna[data.Select(s => s.Data).Distinct().Count()];
            int Seq = 0;
            // Example: rows (A, X, 5), (B, X, 3) and (A, Y, 7), given as Nome, Data, Valor, give
            // labels [A, B] and two datasets: X with [5, 3] and Y with [7, 0]. Y has no B row, so
            // its second value falls back to zero.
            foreach (var item in data.Select(s => s.Data).Distinct())
            {
                retorno.data[Seq] = new GraficosChartsJSColunaDTO.datasetsColuna();

                retorno.data[Seq].label = item;

                // The value array has one slot per label, so an index here matches the same
                // position in retorno.labels.
                decimal[] v = new decimal[retorno.labels.Count()];
                var Seq2 = 0;
                foreach (var label in retorno.labels)
                {
                    // FirstOrDefault gives the default value, zero, when no row has this Data and
                    // Nome pair. When several rows share the pair, only the first one's Valor is
                    // used. Each lookup rescans the whole list, so the cost grows with datasets
                    // times labels times rows.
                    v[Seq2] = data.Where(w => w.Data == item && w.Nome == label).Select(s => s.Valor).FirstOrDefault();
                    Seq2++;
                }
                retorno.data[Seq].data = v;
                // The colour comes from the first row with this Data value and is used for both
                // the border and the background, so rows of one Data value with different Cor
                // values show only the first one.
                retorno.data[Seq].borderColor = data.Where(w => w.Data == item).Select(s => s.Cor).FirstOrDefault();
                retorno.data[Seq].backgroundColor = data.Where(w => w.Data == item).Select(s => s.Cor).FirstOrDefault();
                Seq++;
            }

            // If the query returns no rows, labels and data are both empty arrays rather than
            // null.
            return retorno;
        }
    }
}
