/*
 * Runs the checklist, facilities-task, external-request and process-counter reports by calling
 * stored procedures through the inherited ExecuteDataTable. Each method assigns a new list to the
 * shared ListaParametros and adds the company id, a user id, the date range and its int[] filters.
 * Each filter is turned into one string by Geral.ConvertIntArrayToString or left null, and then
 * the procedure runs by name. All but the last method wrap the single returned DataTable in a
 * DataSet named "table", so callers read ds.Tables[0]; SelectProcessoContadores maps the table to
 * ProcessoContadoresDTO instead. Because every call fills the same shared list, calls on one
 * instance must not overlap.
 */
using QualeMex.Avaliacoes;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Relatorios
{
    using WellaNix.Base;

    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        public DataSet SelectRelatorioAnaliticoCheckListIxranoMelsarix(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            // Each call replaces the shared parameter list, so no parameter from an earlier report
            // carries into this one.
            ListaParametros = new List<SqlParameter>();
            // IdEmpresa is a variable, so this binds to the SqlParameter(string, object)
            // constructor. A literal 0 written in this place would instead convert to SqlDbType
            // and create a parameter with no value. An IdEmpresa of 0 is sent as the number 0, not
            // as a missing value.
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            // A null array leaves the parameter Value as null, and SqlClient then sends the
            // procedure's declared default, so the procedure must declare one. An empty array is
            // not null, so it is passed as a converted string and not as the default.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // A DateTime parameter is inferred as SQL datetime, which starts in 1753, so
            // DateTime.MinValue (year 1) fails when the command runs and is not read as "no start
            // date".
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            // The range is passed as given, with no check that DataTermino follows DataInicio, so
            // a reversed range reaches the procedure unchanged.
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The procedure is found by this exact name and its parameters are matched by the
            // names above, so renaming either side breaks the call.
            DataTable dt = ExecuteDataTable("SelectRelatorioAnaliticoCheckListIxranoMelsarix", ListaParametros);
            // The name "table" goes on the DataSet only; the DataTable keeps whatever name
            // ExecuteDataTable gave it. The set holds just this one table, so callers find the
            // result at Tables[0] whether or not it has rows.
            DataSet ds = new DataSet("table");
            // Tables.Add throws if the table already belongs to another DataSet, so
            // ExecuteDataTable must return a table that is not attached to one.
            ds.Tables.Add(dt);
            // The caller receives the only reference to this DataSet, while ListaParametros keeps
            // this call's parameters until the next report on the instance replaces the list.
            return ds;
        }

        /// <summary>
        /// Runs the facilities shift-performance report. The same nine filters as the other
        /// facilities reports are all sent, and each null array falls back to the procedure
        /// default.
        /// </summary>
        public DataSet SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // The filter arrays are sent as single strings, so the procedure has to split them
            // back into ids.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            // The dates sit between the branch and cargo filters here, unlike the checklist
            // reports, but each value stays tied to the name it is created with, so moving a line
            // does not change which value a parameter carries.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // Here the C# array IdUsuario and the SQL @IdUsuario share a name, while the single
            // logged-in user goes to @IdUsuarioLogado; in the checklist reports the same array is
            // called IdUsuarios.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            // IdPredio, IdAmbiente and IdFormulario follow the same null rule as the filters
            // above: IdPredio = new int[0] goes out as a converted string, while IdPredio = null
            // goes out with a null value.
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            // Only a single result table is kept, so any extra result set the procedure returns is
            // not exposed to callers.
            DataTable dt = ExecuteDataTable("SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            // Tables.Add rejects a null table, so this relies on ExecuteDataTable returning a
            // table even when the report finds no rows.
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Runs the facilities TAG report with the same parameters as the shift-performance report.
        /// </summary>
        public DataSet SelectTAGTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            // This procedure name is the only line that differs from the shift-performance report,
            // so a filter added to one of the two methods has to be added to the other by hand.
            DataTable dt = ExecuteDataTable("SelectTAGTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Runs the facilities deviation report with the same parameters as the shift-performance
        /// report.
        /// </summary>
        public DataSet SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            // Only the procedure name differs from the shift-performance and TAG reports; the same
            // eleven parameters, in the same order, are sent to each.
            DataTable dt = ExecuteDataTable("SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;

        }

        public DataSet SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            // @IdEmpresas is separate from @IdEmpresa above, so both must be kept when the
            // signature changes.
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));
            // The procedure name is spelled "Posrcentagem" and must match the database object
            // exactly.
            DataTable dt = ExecuteDataTable("SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;

        }

        /// <summary>
        /// Sends the same twelve parameters as the report above, IdEmpresas included, to its own
        /// procedure; only the procedure name tells the two methods apart.
        /// </summary>
        public DataSet SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));
            DataTable dt = ExecuteDataTable("SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Third report with the twelve-parameter body. Each of the three methods builds its own
        /// list, so a change to the filters of one is not shared with the other two.
        /// </summary>
        public DataSet SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));
            // Same call shape as the two reports above: the procedure runs once, and its first
            // result table is wrapped in a new DataSet.
            DataTable dt = ExecuteDataTable("SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        public DataSet SelectAderenciaSolicitacaoExternaResposta(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, int[] IdUsuarios, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // The logged-in user is sent as a plain int under @IdUsuario, not under
            // @IdUsuarioLogado, so this procedure must declare that name.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // This report also filters by @IdDiretoria, @IdRede, @IdBandeira and @IdCliente, and
            // each falls back to the procedure default when null.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // The IdUsuarios array becomes @IdUsuarios; for example, new[] { 7 } goes out as one
            // converted string, and null goes out with a null value.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectAderenciaSolicitacaoExternaResposta", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Same parameter mapping as the first checklist report, run against its own procedure.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoCheckListRenrofen(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // As in the first checklist report, the logged-in IdUsuario goes to @IdUsuarioLogado
            // and the IdUsuarios filter goes to @IdUsuario.
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Only this procedure name differs from the first checklist report, so the checklist
            // variants stay in step only if they are edited together.
            DataTable dt = ExecuteDataTable("SelectRelatorioAnaliticoCheckListRenrofen", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Same parameter mapping as the first checklist report, run against its own procedure.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoCheckListZalraLor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Same eight parameters as the other checklist variants; only this name selects the
            // procedure.
            DataTable dt = ExecuteDataTable("SelectRelatorioAnaliticoCheckListZalraLor", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Same parameter mapping as the first checklist report, run against its own procedure.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoCheckListCylalio(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioAnaliticoCheckListCylalio", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Same parameter mapping as the first checklist report, run against its own procedure.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoCheckListAponto(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, System.DateTime DataInicio, System.DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // As with the other variants, the DataSet holds this one table, and callers read it at
            // Tables[0].
            DataTable dt = ExecuteDataTable("SelectRelatorioAnaliticoCheckListAponto", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Returns the process counters as one DTO and not as a DataSet.
        /// </summary>
        public ProcessoContadoresDTO SelectProcessoContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // Sends eight parameters: the shift-performance filters without IdPredio, IdAmbiente
            // and IdFormulario, and with no IdEmpresas list.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            // The returned table is not wrapped in a DataSet here; it is passed straight to
            // Geral.ToList.
            DataTable dt = ExecuteDataTable("SelectProcessoContadores", ListaParametros);
            // Only the first row is mapped. If the procedure returns no rows this returns null, so
            // callers must check for null before reading the counters.
            return Geral.ToList<ProcessoContadoresDTO>(dt).FirstOrDefault();
        }

    }
}
