/*
 * Wraps a set of dashboard, calendar, facilities and store-visit reads, each passing the command
 * name ExecuteDataTable receives, which is identical to the method's own name. Each public method
 * follows the same three steps. First it replaces the instance member ListaParametros with a fresh
 * list. Then it adds scalar ids and dates as they are, and adds id arrays as one string each from
 * Geral.ConvertIntArrayToString, or null when the array is null. Finally it calls ExecuteDataTable
 * and maps the rows with ToList<T>. Only SelectIndicadoresFacilitiesDash reduces the rows to a
 * single object.
 */
using QualeMex.Graficos;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;
using WellaNix.Usuarios;
using BelreVik.Base;
using Newtonsoft.Json;
using RestSharp;

namespace BelreVik.Graficos
{
    public partial class GraficosPadraoRepositorio : BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Sends the company, the calling user, seven optional id filters and the date range, and
        /// returns the rows as GraficosChatsJsDTO items for a chart.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoEvolucaoAgendaMetaRealUF(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios
            , DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is created on every call so that parameters added by an earlier query on
            // this instance never reach this command.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // The ternary is typed string, so a null array gives a parameter whose Value is null,
            // not DBNull.Value. ADO.NET treats that as not supplied, so the command's own handling
            // of a missing @IdRegional decides what no filter means. An empty array is not null,
            // so it goes through the conversion instead.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // The dates go in as DateTime values with no truncation or time-of-day adjustment.
            // Whether DataTermino is inclusive is left to the command.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The command name matches the method name. ToList<GraficosChatsJsDTO> turns each
            // returned row into one DTO, so an empty result gives an empty list rather than null.
            return ExecuteDataTable("SelectGraficoEvolucaoAgendaMetaRealUF", ListaParametros).ToList<GraficosChatsJsDTO>();
        }

        /// <summary>
        /// Takes only the company and the calling user, with no date or hierarchy filters. It
        /// returns chart rows in the same GraficosChatsJsDTO shape as the agenda chart above.
        /// </summary>
        public List<GraficosChatsJsDTO> SelectGraficoUsuarioSemAssinaturaEPI(int IdEmpresa,
            int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));            
            // Both values are plain ints, so neither parameter can be sent as null here.
            return ExecuteDataTable("SelectGraficoUsuarioSemAssinaturaEPI", ListaParametros).ToList<GraficosChatsJsDTO>();
        }

        /// <summary>
        /// Returns EventoCalendarioDTO rows for a calendar, filtered by cargo, regional, filial,
        /// promotor and the date range. The IdFormulario argument is not turned into a parameter.
        /// </summary>
        public List<EventoCalendarioDTO> SelectCalendarioMetaReal(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial 
            , int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Parameter names are what bind values here, not list position. @IdCargo is added
            // before @IdRegional, the reverse of the chart methods, and nothing depends on that
            // order.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));            
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Uses the same DTO type as SelectCalendarioMetaRealFacilities, so both calendars can
            // be shown by the same consumer.
            return ExecuteDataTable("SelectCalendarioMetaReal", ListaParametros).ToList<EventoCalendarioDTO>();
        }

        /// <summary>
        /// Same as SelectCalendarioMetaReal, plus two extra array filters, IdPredio and IdAmbiente,
        /// and a different command name. The first eight parameters are built identically.
        /// </summary>
        public List<EventoCalendarioDTO> SelectCalendarioMetaRealFacilities(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial
            , int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The two facilities-only filters follow the dates. A null array leaves each unsent,
            // exactly as with the earlier filters.
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            return ExecuteDataTable("SelectCalendarioMetaRealFacilities", ListaParametros).ToList<EventoCalendarioDTO>();
        }

        /// <summary>
        /// Returns JustificativaDashDTO rows filtered by company, user, regional, filial and dates.
        /// IdFormulario is accepted but only regional and filial become parameters.
        /// </summary>
        public List<JustificativaDashDTO> SelectJustificativaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The same JustificativaDashDTO type is also produced by the three
            // SelectMetaRealHierarquiaDash methods below.
            return ExecuteDataTable("SelectJustificativaDash", ListaParametros).ToList<JustificativaDashDTO>();
        }

        /// <summary>
        /// Lists facilities rows for a dashboard. It sends six array filters (regional, filial,
        /// formulario, cronograma, predio, ambiente), each null when its array is null, plus the
        /// date range.
        /// </summary>
        public List<FacilitiesDashDTO> SelectFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma
            , int[] IdPredio, int[] IdAmbiente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            // This method does forward IdFormulario, unlike the calendar and justificativa methods
            // above.
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@IdFacilitiesCronograma", IdFacilitiesCronograma == null ? null : Geral.ConvertIntArrayToString(IdFacilitiesCronograma)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectFacilitiesDash", ListaParametros).ToList<FacilitiesDashDTO>();
        }

        /// <summary>
        /// Returns one IndicadoresFacilitiesDashDTO of indicator values rather than a list. It uses
        /// the same filters as SelectFacilitiesDash plus an IdEmpresas array.
        /// </summary>
        public IndicadoresFacilitiesDashDTO SelectIndicadoresFacilitiesDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, int[] IdFacilitiesCronograma
            , DateTime DataInicio, DateTime DataTermino, int[] IdPredio, int[] IdAmbiente, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@IdFacilitiesCronograma", IdFacilitiesCronograma == null ? null : Geral.ConvertIntArrayToString(IdFacilitiesCronograma)));
            // IdEmpresas is a list of company ids sent next to the single @IdEmpresa. Both are
            // passed, and how the command combines them is decided there.
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));
            // FirstOrDefault keeps only the first mapped row. When the command returns no rows the
            // result is default(IndicadoresFacilitiesDashDTO), which is null for a class, so
            // callers must handle that case. Any extra rows are dropped.
            return ExecuteDataTable("SelectIndicadoresFacilitiesDash", ListaParametros).ToList<IndicadoresFacilitiesDashDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Returns LojasVisitadasDTO rows for visited stores. The scalar IdUsuario comes after the
        /// arrays in the signature, unlike most methods here, so positional callers must follow
        /// this order.
        /// </summary>
        public List<LojasVisitadasDTO> SelectLojasVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira
            , int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));            
            // Adding @IdUsuario after the array filters changes nothing in binding, since each
            // value is matched by its parameter name.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));            
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectLojasVisitadas", ListaParametros).ToList<LojasVisitadasDTO>();
        }

        /// <summary>
        /// Identical parameters to SelectLojasVisitadas and the same DTO type. Only the command
        /// name differs, so a change to the filter set normally has to be made in both methods.
        /// </summary>
        public List<LojasVisitadasDTO> SelectLojasNaoVisitadas(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira
            , int[] IdCliente, int[] IdCargo, int[] IdUsuarios, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectLojasNaoVisitadas", ListaParametros).ToList<LojasVisitadasDTO>();
        }

        /// <summary>
        /// Returns hierarchy rows as JustificativaDashDTO. It takes the rede, bandeira, cliente,
        /// cargo and usuarios filters instead of the IdFormulario argument used by
        /// SelectMetaRealHierarquiaDash, so the two are not interchangeable at call sites.
        /// </summary>
        public List<JustificativaDashDTO> SelectMetaRealHierarquiaDashFendaren(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira
            , int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));            
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectMetaRealHierarquiaDashFendaren", ListaParametros).ToList<JustificativaDashDTO>();
        }

        /// <summary>
        /// Top level of the hierarchy view, filtered only by regional, filial and dates.
        /// SelectMetaRealHierarquiaDashSubordinados below fetches the rows under a chosen superior
        /// with the same DTO type.
        /// </summary>
        public List<JustificativaDashDTO> SelectMetaRealHierarquiaDash(int IdEmpresa, int IdUsuario, int[] IdRegional, int[] IdFilial, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectMetaRealHierarquiaDash", ListaParametros).ToList<JustificativaDashDTO>();
        }

        /// <summary>
        /// Fetches the rows beneath one superior for drilling down from
        /// SelectMetaRealHierarquiaDash. No regional or filial filters are sent, and IdFormulario
        /// is not turned into a parameter.
        /// </summary>
        public List<JustificativaDashDTO> SelectMetaRealHierarquiaDashSubordinados(int IdEmpresa, int IdUsuario, int IdSuperior, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // IdSuperior is a plain int, so it is always sent. Passing 0 sends 0 rather than
            // omitting the filter.
            ListaParametros.Add(new SqlParameter("@IdSuperior", IdSuperior));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectMetaRealHierarquiaDashSubordinados", ListaParametros).ToList<JustificativaDashDTO>();
        }

        /// <summary>
        /// Returns AderenciaSolicitacaoExternaDTO rows using the widest filter set in this class:
        /// diretoria, regional, filial, rede, bandeira, cliente, cargo and usuarios, plus the user
        /// and date range.
        /// </summary>
        public List<AderenciaSolicitacaoExternaDTO> SelectAderenciaSolicitacaoExterna(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira
            , int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // @IdDiretoria appears only here and in the two store-visit methods. With IdDiretoria
            // = null it is left unsent like every other absent array filter.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectAderenciaSolicitacaoExterna", ListaParametros).ToList<AderenciaSolicitacaoExternaDTO>();
        }
    }
}
