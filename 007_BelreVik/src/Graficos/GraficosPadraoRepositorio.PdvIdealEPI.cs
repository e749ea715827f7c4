/*
 * Runs named database queries for dashboards, grids and an Excel export, and turns their result
 * tables into typed lists. Each method takes the same path: it replaces the shared ListaParametros
 * field with a new parameter list, then calls ExecuteDataTable with that list and a command name
 * equal to its own method name. The returned DataTable is then mapped with Geral.ToList or wrapped
 * in a DataSet. Integer-array filters are joined into one string by Geral.ConvertIntArrayToString,
 * and a null array becomes a null parameter value instead. The last method pivots its rows into a
 * column-chart structure.
 */
using BelreVik.Base;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using QualeMex;
using System.Collections.Generic;
using QualeMex.Graficos;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : BaseRepositorio<Usuario>
    {
        #region
        /// <summary>
        /// Returns adherence rows for one company and user, narrowed by eight optional id-array
        /// filters and the DataInicio to DataTermino period. Only a null array skips conversion; an
        /// empty array still goes through Geral.ConvertIntArrayToString like any other.
        /// </summary>
        public List<AderenciaSolicitacaoExternaDTO> SelectAderenciaSolicitacaoExternaCubos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios,DateTime DataInicio,DateTime DataTermino)
        {
            // The list is stored in the shared field rather than a local, so it must be assigned
            // right before ExecuteDataTable reads it; the next method call on this instance
            // overwrites it.
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdDiretoria", (IdDiretoria == null ? (object)null : Geral.ConvertIntArrayToString(IdDiretoria))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdRede", (IdRede == null ? (object)null : Geral.ConvertIntArrayToString(IdRede))),
                new SqlParameter("@IdBandeira", (IdBandeira == null ? (object)null : Geral.ConvertIntArrayToString(IdBandeira))),
                new SqlParameter("@IdCliente", (IdCliente == null ? (object)null : Geral.ConvertIntArrayToString(IdCliente))),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdUsuarios", (IdUsuarios == null ? (object)null : Geral.ConvertIntArrayToString(IdUsuarios))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            // Geral.ToList maps each row of the returned table to one DTO, so the result has one
            // entry per row. An empty table gives an empty list.
            return Geral.ToList<AderenciaSolicitacaoExternaDTO>(ExecuteDataTable("SelectAderenciaSolicitacaoExternaCubos", ListaParametros));
        }
        #endregion

        #region Dash JustificativaJustificativa Smalls

        /// <summary>
        /// Queries the facilities dashboard with the regional, branch, building, area, form,
        /// schedule and company id arrays plus the date range. Each array is optional and follows
        /// the null-or-converted rule used throughout this class.
        /// </summary>
        public List<JustificativaDashDTO> SelectMetaRealHierarquiaFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            // The parameters are listed in a different order from the signature; each is created
            // with an explicit name, so matching relies on the names and not on position.
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino),
                new SqlParameter("@IdPredio", (IdPredio == null ? (object)null : Geral.ConvertIntArrayToString(IdPredio))),
                new SqlParameter("@IdAmbiente", (IdAmbiente == null ? (object)null : Geral.ConvertIntArrayToString(IdAmbiente))),
                new SqlParameter("@IdFormulario", (IdFormulario == null ? (object)null : Geral.ConvertIntArrayToString(IdFormulario))),
                new SqlParameter("@IdFacilitiesCronograma", (IdFacilitiesCronograma == null ? (object)null : Geral.ConvertIntArrayToString(IdFacilitiesCronograma))),
                new SqlParameter("@IdEmpresas", (IdEmpresas == null ? (object)null : Geral.ConvertIntArrayToString(IdEmpresas)))
            };
            return Geral.ToList<JustificativaDashDTO>(ExecuteDataTable("SelectMetaRealHierarquiaFacilitiesDash", ListaParametros));
        }

        /// <summary>
        /// Scopes the result to the single IdSuperior, which is always sent as a plain integer.
        /// IdEmpresas is the only array filter converted here.
        /// </summary>
        public List<JustificativaDashDTO> SelectMetaRealHierarquiaFacilitiesDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdSuperior", IdSuperior),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino),
                new SqlParameter("@IdEmpresas", (IdEmpresas == null ? (object)null : Geral.ConvertIntArrayToString(IdEmpresas)))
            };
            return Geral.ToList<JustificativaDashDTO>(ExecuteDataTable("SelectMetaRealHierarquiaFacilitiesDashSubordinados", ListaParametros));
        }

        /// <summary>
        /// Has only scalar parameters (company, user and the two dates), so no array conversion or
        /// null handling happens. The trailing comma in the initializer is legal C#.
        /// </summary>
        public List<MetaRealClienteDTO> SelectMetaRealCliente(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino),
            };
            return Geral.ToList<MetaRealClienteDTO>(ExecuteDataTable("SelectMetaRealCliente", ListaParametros));
        }

        /// <summary>
        /// Same as SelectMetaRealCliente, plus the optional IdEmpresas array, and returns
        /// MetaRealFacilitiesDTO rows.
        /// </summary>
        public List<MetaRealFacilitiesDTO> SelectMetaRealFacilities(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino),
                new SqlParameter("@IdEmpresas", (IdEmpresas == null ? (object)null : Geral.ConvertIntArrayToString(IdEmpresas)))
            };
            return Geral.ToList<MetaRealFacilitiesDTO>(ExecuteDataTable("SelectMetaRealFacilities", ListaParametros));
        }

        #endregion Dash JustificativaJustificativa Smalls

        #region dash chatsJs

        /// <summary>
        /// This method and the three after it build the same filter block (IdCargo, IdRegional,
        /// IdFilial, IdPromotor and the dates). They differ only in the command name and the DTO
        /// type they map into.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPDVIdealGeral(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdPromotor", (IdPromotor == null ? (object)null : Geral.ConvertIntArrayToString(IdPromotor))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPDVIdealGeral", ListaParametros));
        }
        /// <summary>
        /// Shares the filter block of SelectGraficoPDVIdealGeral and maps into the same
        /// GraficosChatsJsDTO type, so both results can feed the same chart-side shape.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectMetaRealPdvIdealGauge(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdPromotor", (IdPromotor == null ? (object)null : Geral.ConvertIntArrayToString(IdPromotor))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            return Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectMetaRealPdvIdealGauge", ListaParametros));
        }
        /// <summary>
        /// Same filters as the chart queries, but the rows are mapped into JustificativaDashDTO for
        /// a grid.
        /// </summary>
        public List<JustificativaDashDTO> SelectPDVIdealRedeGrid(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdPromotor", (IdPromotor == null ? (object)null : Geral.ConvertIntArrayToString(IdPromotor))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            return Geral.ToList<JustificativaDashDTO>(ExecuteDataTable("SelectPDVIdealRedeGrid", ListaParametros));
        }
        /// <summary>
        /// Same parameters and DTO as SelectPDVIdealRedeGrid; only the command name changes which
        /// rows come back.
        /// </summary>
        public List<JustificativaDashDTO> SelectPDVIdealRedeGerenteFilial(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdPromotor", (IdPromotor == null ? (object)null : Geral.ConvertIntArrayToString(IdPromotor))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            return Geral.ToList<JustificativaDashDTO>(ExecuteDataTable("SelectPDVIdealRedeGerenteFilial", ListaParametros));
        }

        /// <summary>
        /// Replaces the IdPromotor array of the sibling methods with a single IdSuperior integer.
        /// That value is always sent, even when it is zero.
        /// </summary>
        public List<JustificativaDashDTO> SelectPDVIdealRedeCoordenador(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdRegional", (IdRegional == null ? (object)null : Geral.ConvertIntArrayToString(IdRegional))),
                new SqlParameter("@IdFilial", (IdFilial == null ? (object)null : Geral.ConvertIntArrayToString(IdFilial))),
                new SqlParameter("@IdSuperior", IdSuperior),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };
            return Geral.ToList<JustificativaDashDTO>(ExecuteDataTable("SelectPDVIdealRedeCoordenador", ListaParametros));
        }
        #endregion

        #region dash epiNaoAssidada
        /// <summary>
        /// Takes only company and user, with no date range or filters, so the command alone decides
        /// which records count.
        /// </summary>
        public List<EPINaoAssinadoDTO> SelectEPINaoAssinadoDash(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario)
            };
            return Geral.ToList<EPINaoAssinadoDTO>(ExecuteDataTable("SelectEPINaoAssinadoDash", ListaParametros));
        }
        #endregion

        #region Excel

        #region EPINaoAssinado
        /// <summary>
        /// Returns the raw table instead of mapping it to DTOs, so every column the query produces
        /// reaches the export unchanged.
        /// </summary>
        public DataSet SelectEPINaoAssinadoExcel(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario)
            };
            // The table is fetched through the same shared-parameter path as the list methods.
            DataTable dt = ExecuteDataTable("SelectEPINaoAssinadoExcel", ListaParametros);
            // The collection initializer calls Tables.Add(dt), so the DataSet named
            // "EPINaoAssinado" holds this table as its only member.
            return new DataSet("EPINaoAssinado") { Tables = { dt } };
        }
        #endregion EPINaoAssinado

        #endregion

        #region Gráfico de barras

        /// <summary>
        /// Pivots flat rows of (Nome, Cliente, Qtde, Cor) into a column chart. Distinct Cliente
        /// values become the category labels, each distinct Nome becomes one dataset, and each
        /// dataset holds one quantity per label.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectIndicadorISTiposRelatorio(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            var grafico = new GraficosChartsJSColunaDTO();

            // The method has no array filters for regional, branch or form; it sends only the
            // client, role and user arrays plus the dates.
            ListaParametros = new List<SqlParameter>()
            {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdUsuario", IdUsuario),
                new SqlParameter("@IdCliente", (IdCliente == null ? (object)null : Geral.ConvertIntArrayToString(IdCliente))),
                new SqlParameter("@IdCargo", (IdCargo == null ? (object)null : Geral.ConvertIntArrayToString(IdCargo))),
                new SqlParameter("@IdUsuarios", (IdUsuarios == null ? (object)null : Geral.ConvertIntArrayToString(IdUsuarios))),
                new SqlParameter("@DataInicio", DataInicio),
                new SqlParameter("@DataTermino", DataTermino)
            };

            // Each returned row is expected to carry a Nome, a Cliente, a Qtde and a Cor; the
            // loops below read only those four members.
            var lstRetono = Geral.ToList<RetornoIndicadoresTipoRelatorioDTO>(ExecuteDataTable("SelectIndicadorISTiposRelatorio", ListaParametros));

            // Every distinct Cliente becomes one x-axis label, and its position in this array
            // fixes the column index used by every dataset.
            grafico.labels = lstRetono.Select(s => s.Cliente).Distinct().ToArray();
            // The array gets one slot per distinct Nome. The loop below walks the same distinct
            // sequence, so index i never passes the array length.
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[lstRetono.Select(s => s.Nome).Distinct().Count()];

            int i = 0;

            // Runs once for each distinct Nome, filling slot i with that name's series.
            foreach (var row in lstRetono.Select(s => s.Nome).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = row;

                // The cell array has the same length as labels, so teste[j] always belongs to
                // labels[j].
                decimal[] teste = new decimal[grafico.labels.Count()];
                int j = 0;
                foreach (var row2 in grafico.labels)
                {
                    // Takes the Qtde of the first row matching both Nome and Cliente. A missing
                    // pair gives the default 0, and any later duplicates are ignored rather than
                    // summed. Example: rows (Ana, X, 3), (Ana, Y, 5) and (Bia, X, 2) give labels
                    // [X, Y], Ana [3, 5] and Bia [2, 0].
                    teste[j] = lstRetono.Where(w => w.Nome == row && w.Cliente == row2).Select(s => s.Qtde).FirstOrDefault();

                    // j moves in step with the labels loop, so each quantity lands at the index of
                    // its label.
                    j++;
                }

                // The finished row is assigned to the dataset only after all labels have been
                // visited.
                grafico.data[i].data = teste;
                // The color comes from the first row for this Nome. If that name's rows carry
                // different Cor values, only the first one is used.
                grafico.data[i].borderColor = lstRetono.Where(w => w.Nome == row).Select(s => s.Cor).FirstOrDefault();
                // The fill uses the same first Cor lookup as the border, so each series has one
                // color for both.
                grafico.data[i].backgroundColor = lstRetono.Where(w => w.Nome == row).Select(s => s.Cor).FirstOrDefault();

                // i advances once per Nome, keeping datasets in the order the distinct names were
                // enumerated.
                i++;
            }

            // An empty query result gives an empty labels array and a zero-length data array,
            // never null.
            return grafico;
        }

        #endregion Gráfico de barras
    }
}
