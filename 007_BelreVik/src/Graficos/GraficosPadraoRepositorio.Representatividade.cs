/*
 * Builds chart data by sending filter values to named database commands through the inherited
 * ExecuteDataTable and turning each returned table into a DTO list. Every method first replaces
 * the shared ListaParametros field with a fresh list. It then adds scalar filters as they are and
 * integer-array filters as strings, and runs the command whose name matches the method's own name.
 * Nine of the methods take the same ten filters and return the mapped rows unchanged as
 * GraficosChatsJsDTO lists. SelectTempoAtendimentoFacilitesJustificativa instead pivots its rows
 * into a column chart with one label per distinct Nome and one dataset per distinct Data.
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
    public partial class GraficosPadraoRepositorio : BaseRepositorio<WellaNix.Usuarios.Usuario>
    {

        /// <summary>
        /// Pivots the flat rows into GraficosChartsJSColunaDTO: labels holds each distinct Nome,
        /// and data holds one dataset per distinct Data whose values line up index by index with
        /// labels. Given rows (Data, Nome, Valor) of (A, X, 5), (A, Y, 3) and (B, X, 7), labels is
        /// [X, Y], dataset A gets [5, 3] and dataset B gets [7, 0]. A missing Data/Nome pair falls
        /// back to decimal's default of zero. An empty result gives empty labels and an empty data
        /// array.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectTempoAtendimentoFacilitesJustificativa(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            GraficosChartsJSColunaDTO grafico = new GraficosChartsJSColunaDTO();

            // A new list is assigned on each call so that parameters added by an earlier call on
            // the same repository instance are not sent again with this command.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array becomes a parameter whose value is null. A non-null array is flattened
            // into one string by Geral.ConvertIntArrayToString. Every array filter in the class
            // uses this same pattern.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            // Each returned row is mapped to RetornoIndicadoresAdvisorTempoLojaDTO, whose Nome,
            // Data, Valor and Cor drive the pivot below.
            List<RetornoIndicadoresAdvisorTempoLojaDTO> valor = Geral.ToList<RetornoIndicadoresAdvisorTempoLojaDTO>(base.ExecuteDataTable("SelectTempoAtendimentoFacilitesJustificativa", ListaParametros));
            // labels fixes the column order, and every dataset's value array is indexed in this
            // same order.
            grafico.labels = valor.Select(s => s.Nome).Distinct().ToArray();
            // The array is sized by the count of distinct Data values, so the loop below, which
            // walks the same distinct sequence, fills each slot exactly once.
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[valor.Select(s => s.Data).Distinct().Count()];
            int i = 0;
            // i tracks the dataset slot. Distinct is evaluated again here over the same list, so
            // it yields the same values that sized the array.
            foreach (var item in valor.Select(s => s.Data).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = item;
                // There is one value per label, so iv[j] belongs to grafico.labels[j].
                decimal[] iv = new decimal[grafico.labels.Count()];
                int j = 0;
                foreach (var label in grafico.labels)
                {
                    // Takes the first row matching this Data and Nome. If several rows share the
                    // pair, only the first Valor is used, and if none exists the value is 0. Each
                    // lookup scans every row, so the pivot performs about datasets × labels × rows
                    // comparisons.
                    iv[j] = valor.Where(w => w.Data == item && w.Nome == label).Select(s => s.Valor).FirstOrDefault();
                    j += 1;
                }
                grafico.data[i].data = iv;
                // Both colors take the Cor of the first row carrying this Data, so a different Cor
                // on a later row with the same Data is not used.
                grafico.data[i].borderColor = valor.Where(w => w.Data == item).Select(s => s.Cor).FirstOrDefault();
                grafico.data[i].backgroundColor = valor.Where(w => w.Data == item).Select(s => s.Cor).FirstOrDefault();
                i += 1;
            }
            return grafico;
        }

        #region Hierarquia Vendedores

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeReaisHierarquia with the ten filters and returns the
        /// table rows mapped to GraficosChatsJsDTO without further processing.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeReaisHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            // The parameters here and in the eight methods below are built in identical order and
            // form; only the command name at the end differs.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // Five of the filters accept several ids. Each is sent as one string, or as null when
            // the caller passes no array.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // TipoPainelVenda is passed through unchanged, and any meaning of its values is
            // decided by the command.
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The command name is a literal string, so renaming the method does not change which
            // database command runs.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeReaisHierarquia", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeHierarquia with the same inputs as the method above.
        /// Because the two differ only in the command, a change to the parameter list must be
        /// mirrored in both methods and on the database side.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeHierarquia(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The returned rows go straight to the caller with no grouping or reshaping, unlike
            // the pivot at the top of the class.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeHierarquia", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeReaisGeral with the same ten filters. IdHierarquia
        /// is sent here too, and whether it narrows the result is up to the command.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeReaisGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The mapping target is the same GraficosChatsJsDTO type as the hierarchy methods, so
            // the command must return columns that Geral.ToList can map onto it.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeReaisGeral", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeGeral with the same ten filters and returns the
        /// mapped rows.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeGeral(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Parameter names here must match those declared by the command, since they are
            // matched by the "@" names built above.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeGeral", ListaParametros));
        }

        #endregion

      

        #region Superiores

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeReaisHierarquiaSuperior. Its parameter names and
        /// order match the method without the suffix, so a caller can switch between the two with
        /// the same arguments.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeReaisHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The command name carries the Superior suffix; this is the only difference from
            // SelectGraficoRepresentatividadeReaisHierarquia.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeReaisHierarquiaSuperior", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeHierarquiaSuperior with the same ten filters and
        /// returns the mapped rows.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeHierarquiaSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Only the command name differs from SelectGraficoRepresentatividadeHierarquia.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeHierarquiaSuperior", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeReaisGeralSuperior with the same ten filters and
        /// returns the mapped rows.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeReaisGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Only the command name differs from SelectGraficoRepresentatividadeReaisGeral.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeReaisGeralSuperior", ListaParametros));
        }

        /// <summary>
        /// Runs SelectGraficoRepresentatividadeGeralSuperior with the same ten filters and returns
        /// the mapped rows.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoRepresentatividadeGeralSuperior(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Only the command name differs from SelectGraficoRepresentatividadeGeral.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoRepresentatividadeGeralSuperior", ListaParametros));
        }

        #endregion

        #region Cobertura de Vendedores
        /// <summary>
        /// Runs SelectGraficoCoberturaVendedor with the same ten filters as the representation
        /// methods. The filter set is shared, so the command receives the same hierarchy, id lists,
        /// panel type and date range.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoCoberturaVendedor(int IdHierarquia, int idEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarioRel, int[] IdCargo, int TipoPainelVenda, DateTime DataInicio, DateTime DataTermino)
        {
            // The list is replaced before any parameter is added, so the shared field holds only
            // this call's ten parameters when ExecuteDataTable reads it.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdHierarquia", IdHierarquia));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel", IdUsuarioRel == null ? null : Geral.ConvertIntArrayToString(IdUsuarioRel)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@TipoPainelVenda", TipoPainelVenda));
            // The start and end dates are sent as given, with no check on their order or time of
            // day, so any range logic belongs to the command.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The command's rows are mapped to GraficosChatsJsDTO and returned as is.
            return Geral.ToList<GraficosChatsJsDTO>(base.ExecuteDataTable("SelectGraficoCoberturaVendedor", ListaParametros));
        }
        #endregion
    }
}
