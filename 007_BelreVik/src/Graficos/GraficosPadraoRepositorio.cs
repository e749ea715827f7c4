/*
 * Loads dashboard chart data by running stored procedures through the inherited ExecuteDataTable
 * and mapping the rows with ToList into GraficosChatsJsDTO objects. Each method first replaces the
 * shared ListaParametros field with a new list, so parameters from an earlier call never carry
 * over. It then runs the procedure whose name matches the method. Integer-array filters go through
 * ConvertIntArrayToString, and a null array is passed as a null parameter value. The two ZalraLor
 * methods go further and pivot the flat rows into a GraficosChartsJSColunaDTO: distinct Labels
 * become the x-axis and each distinct Indicador becomes one dataset.
 */
namespace BelreVik.Graficos
{
    using BelreVik.Base;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;
    using QualeMex.Graficos;
    using static ZenraVel.Funcoes.Geral;
    using System;
    using WellaNix.Usuarios;

    public partial class GraficosPadraoRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Returns the raw rows of SelectGraficoPDVIdealRegional with no reshaping. Empresa and
        /// Usuario are sent as scalars, while cargo, regional, filial and promotor are sent as list
        /// filters alongside the date range.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPDVIdealRegional
            (int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional,
            int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            // The list must be rebuilt here because ExecuteDataTable reads the shared field.
            // Reusing the previous call's list would send duplicate or foreign parameters.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // The null check runs before conversion, so ConvertIntArrayToString is called only
            // with a real array. A null filter reaches the procedure as a null parameter value
            // rather than a string.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The procedure name is passed as a plain string and must match the stored procedure
            // exactly. ToList maps each DataTable row into one GraficosChatsJsDTO.
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPDVIdealRegional", ListaParametros));
        }

        /// <summary>
        /// Builds the same parameter set as the regional method and differs only in the procedure
        /// it runs: SelectGraficoPDVIdealFilial.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPDVIdealFilial
            (int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional,
            int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPDVIdealFilial", ListaParametros));
        }

        /// <summary>
        /// Builds the same parameter set as the regional method but runs SelectGraficoPDVIdealRede,
        /// so any difference in the result comes from that procedure.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPDVIdealRede
            (int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional,
            int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPDVIdealRede", ListaParametros));
        }

        /// <summary>
        /// Builds the same parameter set as the other PDV methods and runs SelectMetaRealPdvIdeal.
        /// Its rows come back unchanged.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectMetaRealPdvIdeal
            (int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional,
            int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectMetaRealPdvIdeal", ListaParametros));
        }

        /// <summary>
        /// Builds the same parameter set again and runs SelectGraficoPDVIdealCliente.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoPDVIdealCliente
            (int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional,
            int[] IdFilial, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoPDVIdealCliente", ListaParametros));
        }

        /// <summary>
        /// Sends a smaller set than the PDV methods: only regional and filial are list filters
        /// here, with no cargo or promotor parameter.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoGaugeAgendaMetaReal(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure receives exactly six parameters, so it must not expect @IdCargo or
            // @IdPromotor.
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoGaugeAgendaMetaReal", ListaParametros));
        }

        public List<GraficosChatsJsDTO> SelectGraficoMetaRealFacilities
            (int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdUsuarios, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The three extra list filters are appended after the dates. SqlParameter binds by
            // name, so this order only affects readability.
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : ConvertIntArrayToString(IdEmpresas)));
            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoMetaRealFacilities", ListaParametros));
        }

        public List<GraficosChatsJsDTO> SelectGraficoEvolucaoAgendaMetaReal(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios
        , DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            return ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoEvolucaoAgendaMetaReal", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoProdutividadeZalraLor and pivots the flat rows into one chart object.
        /// Each distinct Labels value is an x-axis point, and each distinct Indicador is a dataset
        /// with one value per point. Type, fill and colours are set per dataset.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectGraficoProdutividadeZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios
        , DateTime DataInicio, DateTime DataTermino)
        {
            // The result object is created up front. If the procedure returns no rows, it is
            // returned with an empty labels array and an empty data array.
            GraficosChartsJSColunaDTO dadosGrafico = new GraficosChartsJSColunaDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Each row is expected to carry one (Indicador, Labels, Datas) cell plus that
            // indicator's Tipo and CorPrimaria.
            var dados = ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoProdutividadeZalraLor", ListaParametros));

            // The x-axis labels are taken in the order Distinct yields them, which for a list is
            // the order they first appear in the rows. Every dataset's values array is aligned to
            // this array by index.
            dadosGrafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();
            // The array is sized by the number of distinct indicators. The loop below enumerates
            // the same distinct sequence, so index i stays within bounds.
            dadosGrafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            int i = 0;
            // Example rows: (A, Jan, 5), (A, Fev, 7), (B, Jan, 3). This gives labels [Jan, Fev]
            // and two datasets. Dataset A gets [5, 7] and dataset B gets [3, 0].
            foreach (var item in dados.Select(s => s.Indicador).Distinct())
            {
                dadosGrafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                dadosGrafico.data[i].label = item;
                // The array has one slot per x-axis label, so each dataset has the same length as
                // labels, as the chart expects.
                decimal[] matrizValues = new decimal[dadosGrafico.labels.Count()];
                int j = 0;
                foreach (var label in dadosGrafico.labels)
                {
                    // Looks up the cell for this indicator and label. When no row matches,
                    // FirstOrDefault yields 0, which is how B's Fev slot becomes 0 in the example.
                    // When several rows match, only the first one's Datas is used.
                    matrizValues[j] = dados.Where(w => w.Indicador == item && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    j++;
                }
                dadosGrafico.data[i].data = matrizValues;
                dadosGrafico.data[i].data = matrizValues;
                // The dataset type comes from the first row of this indicator, so each indicator
                // draws as a single chart type even if its rows disagree.
                dadosGrafico.data[i].type = dados.Where(w => w.Indicador == item).Select(s => s.Tipo).FirstOrDefault();
                // fill is set to false only for line datasets. For any other type, fill is left as
                // the DTO initialised it.
                if (dadosGrafico.data[i].type == "line") { dadosGrafico.data[i].fill = false; }
                // Border and background both use CorPrimaria from the indicator's first row,
                // giving each dataset a single colour.
                dadosGrafico.data[i].borderColor = dados.Where(w => w.Indicador == item).Select(s => s.CorPrimaria).FirstOrDefault();
                dadosGrafico.data[i].backgroundColor = dados.Where(w => w.Indicador == item).Select(s => s.CorPrimaria).FirstOrDefault();
                i++;
            }

            return dadosGrafico;
        }

        /// <summary>
        /// Uses the same parameters and the same pivot as the productivity method but runs
        /// SelectGraficoQuantitativoBotijaoZalraLor. Its datasets get no type or fill, only values
        /// and colours.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectGraficoQuantitativoBotijaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios
        , DateTime DataInicio, DateTime DataTermino)
        {
            GraficosChartsJSColunaDTO dadosGrafico = new GraficosChartsJSColunaDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // An empty result gives an empty labels array and a zero-length data array, and the
            // loop below never runs.
            var dados = ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoQuantitativoBotijaoZalraLor", ListaParametros));

            // Labels are built with the same first-appearance ordering as in the productivity
            // pivot, and each values array is aligned to them by index.
            dadosGrafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();
            // One dataset slot is allocated per distinct Indicador.
            dadosGrafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            int i = 0;
            foreach (var item in dados.Select(s => s.Indicador).Distinct())
            {
                dadosGrafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                dadosGrafico.data[i].label = item;
                decimal[] matrizValues = new decimal[dadosGrafico.labels.Count()];
                int j = 0;
                foreach (var label in dadosGrafico.labels)
                {
                    // A missing (Indicador, Labels) pair yields 0. When rows are duplicated, only
                    // the first Datas value is kept.
                    matrizValues[j] = dados.Where(w => w.Indicador == item && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    j++;
                }
                // The values array is assigned once. The dataset's type and fill are never set in
                // this method.
                dadosGrafico.data[i].data = matrizValues;
                // Both colours come from the CorPrimaria of the indicator's first row, matching
                // the productivity method.
                dadosGrafico.data[i].borderColor = dados.Where(w => w.Indicador == item).Select(s => s.CorPrimaria).FirstOrDefault();
                dadosGrafico.data[i].backgroundColor = dados.Where(w => w.Indicador == item).Select(s => s.CorPrimaria).FirstOrDefault();
                i++;
            }

            return dadosGrafico;
        }
    }
}
