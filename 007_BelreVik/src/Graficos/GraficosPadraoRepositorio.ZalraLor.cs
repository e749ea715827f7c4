/*
 * Builds chart data for a set of dashboard queries. Each method fills ListaParametros with filter
 * values, hands a routine name to ExecuteDataTable and maps the resulting rows to
 * GraficosChatsJsDTO. The first four methods then pivot those rows into a
 * GraficosChartsJSColunaDTO: every distinct Labels value becomes a column label, and every
 * distinct Indicador becomes one dataset whose values line up with those labels. The facilities
 * method skips the pivot and returns the mapped rows as they are. Each method starts from a fresh
 * ListaParametros, so no parameters from an earlier call are sent.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Newtonsoft.Json;
using QualeMex;
using QualeMex.Graficos;
using WellaNix;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : BaseRepositorio<Usuario>
    {
        //Graficos Charts.JS

        //Caminhaoes
        public GraficosChartsJSColunaDTO SelectGraficoQuantitativoCaminhaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // The DTO is created up front and returned even when the query yields no rows; then
            // labels and data end up as zero-length arrays rather than null.
            var grafico = new GraficosChartsJSColunaDTO();

            // ListaParametros is an inherited member, not a local; replacing it here is what keeps
            // parameters added by a previous chart call out of this query.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            // A null filter array becomes a null parameter value, while any non-null array, even
            // an empty one, goes through Geral.ConvertIntArrayToString; the same rule applies to
            // the other three id arrays below.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));

            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));

            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            // Both dates are sent with their time parts; nothing here trims them to whole days or
            // checks that DataInicio precedes DataTermino.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The pivot below reads only Labels, Indicador, Datas and CorPrimaria from each mapped
            // row, so the routine's result has to supply those for the chart to be filled.
            var dados = ExecuteDataTable("SelectGraficoQuantitativoCaminhaoZalraLor", ListaParametros).ToList<GraficosChatsJsDTO>();

            //Adiciona Labels
            grafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();

            //Adiciona Datasets
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            // i is the dataset slot, advanced by hand in step with the foreach; the array was
            // sized from the same distinct Indicador query over the same list, so the loop fills
            // every slot exactly once.
            var i = 0;
            foreach (var indicador in dados.Select(s => s.Indicador).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = indicador;

                // Each dataset gets one value per label, so every series has the same length as
                // grafico.labels and the values match the labels by position.
                var array = new decimal[grafico.labels.Count()];
                var z = 0;
                foreach (var label in grafico.labels)
                {
                    // Takes the value for this indicator and label from the first matching row; a
                    // missing pair yields 0, and for a duplicate pair only the first row counts.
                    // For rows (A, Jan, 5), (A, Feb, 7), (B, Feb, 3), the labels are [Jan, Feb]
                    // and the datasets become A = [5, 7] and B = [0, 3].
                    array[z] = dados.Where(w => w.Indicador == indicador && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    z += 1;
                }
                grafico.data[i].data = array;

                // Colour comes from the first row of this indicator, and border and fill get the
                // same value; since indicador was read from dados, such a row always exists, so
                // null here only means CorPrimaria itself was null.
                grafico.data[i].borderColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                grafico.data[i].backgroundColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                i += 1;
            }

            return grafico;
        }

        //Absenteismo
        public GraficosChartsJSColunaDTO SelectGraficoAbsenteismoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // Follows the same flow as the truck chart: identical filters, a different routine
            // name, then the same label-by-indicator pivot.
            var grafico = new GraficosChartsJSColunaDTO();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));

            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));

            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dados = ExecuteDataTable("SelectGraficoAbsenteismoZalraLor", ListaParametros).ToList<GraficosChatsJsDTO>();

            //Adiciona Labels
            grafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();

            //Adiciona Datasets
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            var i = 0;
            foreach (var indicador in dados.Select(s => s.Indicador).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = indicador;

                var array = new decimal[grafico.labels.Count()];
                var z = 0;
                foreach (var label in grafico.labels)
                {
                    // Absent indicator/label pairs become 0 here too, so a real zero cannot be
                    // told apart from a missing row in the result.
                    array[z] = dados.Where(w => w.Indicador == indicador && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    z += 1;
                }
                grafico.data[i].data = array;

                grafico.data[i].borderColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                grafico.data[i].backgroundColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                i += 1;
            }

            return grafico;
        }

        /// <summary>
        /// Takes no filters: the routine is called with an empty parameter list, so its rows are
        /// not narrowed by any of the ids or dates the other methods send.
        /// </summary>
        public GraficosChartsJSColunaDTO SelectGraficoExposicaoZalraLor()
        {
            var grafico = new GraficosChartsJSColunaDTO();

            ListaParametros = new List<SqlParameter>();

            var dados = ExecuteDataTable("SelectGraficoExposicaoZalraLor", ListaParametros).ToList<GraficosChatsJsDTO>();

            //Adiciona Labels
            grafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();

            //Adiciona Datasets
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            var i = 0;
            foreach (var indicador in dados.Select(s => s.Indicador).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = indicador;

                var array = new decimal[grafico.labels.Count()];
                var z = 0;
                foreach (var label in grafico.labels)
                {
                    array[z] = dados.Where(w => w.Indicador == indicador && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    z += 1;
                }
                grafico.data[i].data = array;

                // As in the other charts, one colour per indicator is used for both border and
                // background.
                grafico.data[i].borderColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                grafico.data[i].backgroundColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                i += 1;
            }

            return grafico;
        }

        public GraficosChartsJSColunaDTO SelectGraficoCurvaExposicaoZalraLor(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            var grafico = new GraficosChartsJSColunaDTO();

            // Sends the same nine parameters, in the same order, as the truck and absenteeism
            // charts; only the routine name differs.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));

            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));

            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dados = ExecuteDataTable("SelectGraficoCurvaExposicaoZalraLor", ListaParametros).ToList<GraficosChatsJsDTO>();

            //Adiciona Labels
            grafico.labels = dados.Select(s => s.Labels).Distinct().ToArray();

            //Adiciona Datasets
            grafico.data = new GraficosChartsJSColunaDTO.datasetsColuna[dados.Select(s => s.Indicador).Distinct().Count()];

            var i = 0;
            foreach (var indicador in dados.Select(s => s.Indicador).Distinct())
            {
                grafico.data[i] = new GraficosChartsJSColunaDTO.datasetsColuna();
                grafico.data[i].label = indicador;

                var array = new decimal[grafico.labels.Count()];
                var z = 0;
                foreach (var label in grafico.labels)
                {
                    // Values are placed by label position, so the order of grafico.labels decides
                    // the order of the points in each series.
                    array[z] = dados.Where(w => w.Indicador == indicador && w.Labels == label).Select(s => s.Datas).FirstOrDefault();
                    z += 1;
                }
                grafico.data[i].data = array;

                grafico.data[i].borderColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                grafico.data[i].backgroundColor = dados.Where(w => w.Indicador == indicador).Select(s => s.CorPrimaria).FirstOrDefault();
                i += 1;
            }

            return grafico;
        }

        //Graficos para Facilities
        public List<GraficosChatsJsDTO> SelectGraficoEvolucaoAgendaMetaRealFacilities(int valorTipo, int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            // No DTO is built here; callers receive one GraficosChatsJsDTO per row, so any
            // grouping by label or indicator has to happen outside this method.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Tipo", valorTipo));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));

            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));

            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The two extra filters follow the same rule as the other id arrays: null stays null,
            // and anything else is joined into one string.
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));

            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));

            // The parameter list carries eleven entries: the nine common ones plus IdPredio and
            // IdAmbiente, in the order they were added.
            return ExecuteDataTable("SelectGraficoEvolucaoAgendaMetaRealFacilities", ListaParametros).ToList<GraficosChatsJsDTO>();
        }
    }
}
