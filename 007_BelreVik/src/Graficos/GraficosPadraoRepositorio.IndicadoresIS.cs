/*
 * Builds dashboard indicator data by running stored procedures and reshaping the returned rows
 * into chart DTOs. Each method replaces the inherited ListaParametros list and fills it with
 * company, user, date range and optional filter arrays, runs ExecuteDataTable with a procedure
 * name, and maps the DataTable to typed rows through ToList. Two methods copy named counts into
 * fixed fields, two pivot rows into chart labels plus datasets with colors, and two return the
 * mapped rows unchanged. ListaParametros is instance state reassigned on every call, so calls on
 * one instance must not overlap.
 */
using QualeMex.Graficos;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data.SqlClient;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : Base.BaseRepositorio<WellaNix.Usuarios.Usuario>
    {
        /// <summary>
        /// Returns the "Presencial" and "Remoto" counts from the procedure's rows; a name with no
        /// row leaves that field at the value a new DTO starts with.
        /// </summary>
        public IndicadoresISPresencialRemotoDTO SelectIndicadorISPresencialRemoto(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            IndicadoresISPresencialRemotoDTO retorno = new IndicadoresISPresencialRemotoDTO();
            // A fresh list per call keeps parameters from an earlier query on this instance from
            // being sent again.
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null filter array is passed through as a null value; otherwise
            // ConvertIntArrayToString turns the ids into one string parameter.
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // ExecuteDataTable runs the named procedure with the collected parameters, and ToList
            // maps each DataTable row onto the row DTO.
            List<RetornoIndicadoresISPresencialRemotoDTO> lista = ZenraVel.Funcoes.Geral.ToList<RetornoIndicadoresISPresencialRemotoDTO>(ExecuteDataTable("SelectIndicadorISPresencialRemoto", this.ListaParametros));

            // The Any guard keeps the DTO default when no row has this name; if several rows share
            // it, only the first in result order counts. Example: rows
            // ("Presencial",5),("Remoto",3) give Presencial 5 and Remoto 3, while a lone
            // ("Remoto",3) leaves Presencial unchanged.
            if (lista.Where(w => w.Nome == "Presencial").Select(s => s.Qtde).Any())
            {
                retorno.Presencial = lista.Where(w => w.Nome == "Presencial").Select(s => s.Qtde).FirstOrDefault();
            }
            if (lista.Where(w => w.Nome == "Remoto").Select(s => s.Qtde).Any())
            {
                retorno.Remoto = lista.Where(w => w.Nome == "Remoto").Select(s => s.Qtde).FirstOrDefault();
            }

            return retorno;
        }

        /// <summary>
        /// Same flow as the presencial/remoto indicator, but the rows are keyed by StatusCheckIn
        /// and fill DentroRota and ForaRota.
        /// </summary>
        public IndicadoresISStatusCheckInDTO SelectIndicadorISStatusCheckIn(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            IndicadoresISStatusCheckInDTO retorno = new IndicadoresISStatusCheckInDTO();
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            List<RetornoIndicadoresISStatusCheckInDTO> lista = ZenraVel.Funcoes.Geral.ToList<RetornoIndicadoresISStatusCheckInDTO>(ExecuteDataTable("SelectIndicadorISStatusCheckIn", this.ListaParametros));

            // Matching is an exact, case-sensitive string comparison, so a status spelled
            // differently by the procedure is ignored.
            if (lista.Where(w => w.StatusCheckIn == "DentroRota").Select(s => s.Qtde).Any())
            {
                retorno.DentroRota = lista.Where(w => w.StatusCheckIn == "DentroRota").Select(s => s.Qtde).FirstOrDefault();
            }
            if (lista.Where(w => w.StatusCheckIn == "ForaRota").Select(s => s.Qtde).Any())
            {
                retorno.ForaRota = lista.Where(w => w.StatusCheckIn == "ForaRota").Select(s => s.Qtde).FirstOrDefault();
            }

            return retorno;
        }

        /// <summary>
        /// Builds a line chart with one dataset per distinct Nome and one x-axis label per distinct
        /// Data.
        /// </summary>
        public GraficosChartsJSLinhaDTO SelectIndicadorISAdvisorTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            GraficosChartsJSLinhaDTO retorno = new GraficosChartsJSLinhaDTO();
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            List<RetornoIndicadoresAdvisorTempoLojaDTO> lista = ZenraVel.Funcoes.Geral.ToList<RetornoIndicadoresAdvisorTempoLojaDTO>(ExecuteDataTable("SelectIndicadorISAdvisorTempoLoja", this.ListaParametros));

            // Labels keep the order in which each date first appears in the result rows.
            retorno.labels = lista.Select(s => s.Data).Distinct().ToArray();

            // The array is sized by the count of distinct names, which keeps the index i in range
            // in the loop below.
            retorno.data = new GraficosChartsJSLinhaDTO.datasetsLinha[lista.Select(s => s.Nome).Distinct().Count()];
            int i = 0;
            foreach (string nome in lista.Select(s => s.Nome).Distinct())
            {
                retorno.data[i] = new GraficosChartsJSLinhaDTO.datasetsLinha();
                retorno.data[i].label = nome;
                // Values are taken in row order and are not matched to labels by date, so this
                // relies on the procedure returning one row per name per date in label order.
                // Example: rows (d1,A,1),(d1,B,2),(d2,A,3),(d2,B,4) give labels [d1,d2], A [1,3]
                // and B [2,4].
                retorno.data[i].data = lista.Where(w => w.Nome == nome).Select(s => s.Valor).ToArray();
                // The line color is the Cor of the first row for this name.
                retorno.data[i].borderColor = lista.Where(w => w.Nome == nome).Select(s => s.Cor).FirstOrDefault();

                i++;
            }

            return retorno;
        }

        /// <summary>
        /// Builds a column chart pivoted the other way from the line chart: names become the x-axis
        /// labels and each distinct Data becomes a dataset.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectIndicadorISEscolaTempoLoja(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            GraficosChartsJSColunaDTO retorno = new GraficosChartsJSColunaDTO();
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Reads the same row DTO as the advisor indicator, filled from a different procedure.
            List<RetornoIndicadoresAdvisorTempoLojaDTO> lista = ZenraVel.Funcoes.Geral.ToList<RetornoIndicadoresAdvisorTempoLojaDTO>(ExecuteDataTable("SelectIndicadorISEscolaTempoLoja", this.ListaParametros));

            retorno.labels = lista.Select(s => s.Nome).Distinct().ToArray();

            // One dataset per distinct date, in order of first appearance.
            retorno.data = new GraficosChartsJSColunaDTO.datasetsColuna[lista.Select(s => s.Data).Distinct().Count()];
            int i = 0;
            foreach (string data in lista.Select(s => s.Data).Distinct())
            {
                retorno.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                retorno.data[i].label = data;

                // Each dataset gets exactly one value per label, so all datasets line up with the
                // labels array.
                decimal[] valor = new decimal[retorno.labels.Count()];
                int j = 0;
                foreach (string label in retorno.labels)
                {
                    // Values are looked up by date and name together, so a missing pair yields the
                    // decimal default 0. Example: rows (d1,A,5),(d2,B,7) give labels [A,B],
                    // dataset d1 [5,0] and dataset d2 [0,7].
                    valor[j] = lista.Where(w => w.Data == data && w.Nome == label).Select(s => s.Valor).FirstOrDefault();
                    j++;
                }

                retorno.data[i].data = valor;
                // Border and background both take the Cor of the first row for this date, so every
                // column in one dataset shares a color.
                retorno.data[i].borderColor = lista.Where(w => w.Data == data).Select(s => s.Cor).FirstOrDefault();
                retorno.data[i].backgroundColor = lista.Where(w => w.Data == data).Select(s => s.Cor).FirstOrDefault();

                i++;
            }

            return retorno;
        }

        /// <summary>
        /// Runs the floor treatment chart query with building, QR code, client, role and user
        /// filters plus schedule type, group and chart type, and returns the mapped rows without
        /// reshaping.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTratamentoPiso(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma, string Grupo, int TipoGrafico)
        {
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(Predio)));
            // QR codes are strings, so they go through ConvertStringArrayToString instead of the
            // integer converter.
            this.ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : ZenraVel.Funcoes.Geral.ConvertStringArrayToString(QrCode)));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            // TipoCronograma, Grupo and TipoGrafico are passed as given, with no conversion.
            this.ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));
            this.ListaParametros.Add(new SqlParameter("@Grupo", Grupo));
            this.ListaParametros.Add(new SqlParameter("@TipoGrafico", TipoGrafico));

            // Whatever columns the procedure returns are mapped straight onto GraficosChatsJsDTO
            // and handed back to the caller.
            List<GraficosChatsJsDTO> retorno = ZenraVel.Funcoes.Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTratamentoPiso", this.ListaParametros));

            return retorno;
        }

        /// <summary>
        /// Same filters as the floor treatment query except Grupo and TipoGrafico, plus a list of
        /// companies; the mapped rows are returned as they come.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoTarefaProgramada(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] Predio, string[] QrCode, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int TipoCronograma, int[] IdEmpresas)
        {
            this.ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@Predio", Predio == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(Predio)));
            this.ListaParametros.Add(new SqlParameter("@QrCode", QrCode == null ? null : ZenraVel.Funcoes.Geral.ConvertStringArrayToString(QrCode)));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            this.ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            this.ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            this.ListaParametros.Add(new SqlParameter("@TipoCronograma", TipoCronograma));
            // IdEmpresas travels as its own converted string, next to the single IdEmpresa sent
            // first.
            this.ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdEmpresas)));

            List<GraficosChatsJsDTO> retorno = ZenraVel.Funcoes.Geral.ToList<GraficosChatsJsDTO>(ExecuteDataTable("SelectGraficoTarefaProgramada", this.ListaParametros));

            return retorno;
        }
    }
}
