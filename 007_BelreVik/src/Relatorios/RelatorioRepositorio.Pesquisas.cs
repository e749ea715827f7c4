/*
 * Builds report data for survey, time-record, SELSARA and transport reports by turning filter
 * arguments into a SqlParameter list, running a named query through the inherited
 * ExecuteDataTable, and wrapping the single returned DataTable in a DataSet named "table". Each
 * method first replaces the ListaParametros member with a new list, fills it, and then hands it to
 * ExecuteDataTable, so the list must be complete before that call. Integer arrays are flattened
 * with ZenraVel.Funcoes.Geral.ConvertIntArrayToString, and a missing filter is sent as a null
 * parameter value; most methods that send arrays also treat an empty array as missing. Some
 * methods rename the single table afterwards, while others leave the name that ExecuteDataTable
 * gave it.
 */
using WellaNix.Base;
using BelreVik.Base;
using QualeMex.Relatorios;
using System;
using System.Collections.Generic;
using WellaNix;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ZenraVel.Funcoes;
using ZenraVel;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        #region Relatorio Pesquisa

        /// <summary>
        /// Questionnaire-item export: sends company, user, twelve filter lists, the date range and
        /// an image path, then returns the result under the table name
        /// SinteticoPesquisaQuestionario.
        /// </summary>
        public System.Data.DataSet SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino, String CaminhoImagem)
        {
            // A fresh list is needed on every call because ListaParametros is a member, not a
            // local; building it anew keeps parameters added by an earlier report call on this
            // instance out of this query.
            ListaParametros = new List<SqlParameter>();

            // IdEmpresa is an int variable, so this binds to the SqlParameter(string, object)
            // constructor and sets the value; a literal 0 written in its place would bind to the
            // (string, SqlDbType) overload and set the type instead.
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Unlike the later methods, this one maps only null to a null value; an empty array
            // such as new int[0] still goes through ConvertIntArrayToString, and whatever that
            // returns is sent.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // CaminhoImagem is passed as given; a null path becomes a null parameter value, the
            // same as a missing filter list.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));

            // Runs the query with the list just built; the table it returns becomes the only table
            // in the result.
            DataTable Dt = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar", ListaParametros);

            // The collection initializer calls Tables.Add(Dt), which throws an ArgumentException
            // if Dt already belongs to another DataSet, so this depends on ExecuteDataTable
            // returning a detached table. The DataSet name "table" is also the root element name
            // that WriteXml uses.
            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // Tables[0] is Dt, because it is the only table added; the new name is what callers
            // must use when they look the table up by name.
            Ds.Tables[0].TableName = "SinteticoPesquisaQuestionario";

            return Ds;
        }

        /// <summary>
        /// PDV evaluation: sends IdCargo first, then company and user, then eleven more filter
        /// lists and the date range; the table keeps the name ExecuteDataTable gave it.
        /// </summary>
        public System.Data.DataSet SelectAvaliacaoPesquisaPDV(int[] IdCargo, int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCliente, int[] IdRede, int[] IdBandeira, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            // Null and empty both become null here: for IdCargo = new int[0], Count() is 0, the
            // conditional yields null, and ConvertIntArrayToString is never called; for IdCargo =
            // {3, 7}, the converted string is sent. Every array filter below follows the same
            // rule.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null || IdDiretor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null || IdGerenteRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null || IdGerenteFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null || IdSupervisor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null || IdRede.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null || IdBandeira.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The query has the same name as the method; with no rename afterwards, callers see
            // the table under the name set by ExecuteDataTable.
            DataTable Dt = ExecuteDataTable("SelectAvaliacaoPesquisaPDV", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };
            // Returned without setting TableName, unlike the questionnaire export above.
            return Ds;
        }

        public System.Data.DataSet SelectPesquisaCheckInCheckOutGeral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            DataTable Dt = ExecuteDataTable("SelectPesquisaCheckInCheckOutGeral", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }
        
        /// <summary>
        /// Runs SelectPesquisaDegustacaoDia with the company and the date range as its only
        /// parameters; the table keeps its default name.
        /// </summary>
        public System.Data.DataSet SelectPesquisaUnificada(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor,  DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectPesquisaDegustacaoDia", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }

        /// <summary>
        /// Daily check-in/check-out survey: sends the company and the date range only, under the
        /// same parameter names that the daily query above uses.
        /// </summary>
        public System.Data.DataSet SelectPesquisaCheckInCheckOutDia(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectPesquisaCheckInCheckOutDia", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }

        public System.Data.DataSet SelectPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            DataTable Dt = ExecuteDataTable("SelectPesquisaPreco", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }
        #endregion

        #region Relatorio Apontamento
        /// <summary>
        /// Time-record report per user: sends the job-role, promoter and branch lists, with null or
        /// empty mapped to null, plus company, user and dates, and names the table CheckIn.
        /// </summary>
        public System.Data.DataSet SelectApontamentoUsuario(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectApontamentoUsuario", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // Renamed after adding, so the single table is found under CheckIn no matter what name
            // ExecuteDataTable gave it.
            Ds.Tables[0].TableName = "CheckIn";

            return Ds;
        }
        #endregion

        #region Relatorio SELSARA

        /// <summary>
        /// This calls "SelectRelatorioPesquisaAnaliticoEstoque", not a name ending in Selsara. The
        /// table keeps its default name.
        /// </summary>
        public System.Data.DataSet SelectRelatorioPesquisaEstoqueSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Sends the same filter set as the mode-price method below: job role, company, user,
            // board, region, branch and promoter, with each null or empty list sent as null, plus
            // the date range.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The only SELSARA method here that sends these filters to a query not named after the
            // method; see the summary above.
            DataTable Dt = ExecuteDataTable("SelectRelatorioPesquisaAnaliticoEstoque", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }

        /// <summary>
        /// This calls "SelectRelatorioPesquisaPrecoSelsara" for the mode-price report. The table is
        /// not renamed.
        /// </summary>
        public System.Data.DataSet SelectRelatorioPesquisaPrecoModaSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The parameters match the stock method above exactly, so a filter added to one report
            // must be added to the other by hand if both are to stay in step.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // No TableName is set, so export code reading this result must use the default name
            // from ExecuteDataTable.
            DataTable Dt = ExecuteDataTable("SelectRelatorioPesquisaPrecoSelsara", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            return Ds;
        }

        public System.Data.DataSet SelectPrecoAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // Analytic price report: unlike the two methods above, there is no job-role filter; it
            // sends company, user, four filter lists and the two dates, eight parameters in all.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectPrecoAnaliticoSelsara", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // The name contains the non-ASCII character "ç", so any code that looks the table up
            // by name must use exactly this spelling.
            Ds.Tables[0].TableName = "Preço";

            return Ds;
        }

        public System.Data.DataSet SelectRupturaAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // Same eight parameters as the analytic price method; only the query and the table
            // name, Ruptura, differ.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectRupturaAnaliticoSelsara", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // Because each analytic SELSARA method gives its table a distinct name, the tables
            // stay distinguishable if callers put them side by side.
            Ds.Tables[0].TableName = "Ruptura";

            return Ds;
        }

        public System.Data.DataSet SelectEstoqueAnaliticoSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // Analytic stock report: has no job-role filter and names its table Estoque, unlike
            // SelectRelatorioPesquisaEstoqueSelsara, which sends IdCargo and keeps the default
            // table name.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectEstoqueAnaliticoSelsara", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // Renaming is safe here because the DataSet holds one table; DataTableCollection
            // rejects duplicate names only among tables in the same set.
            Ds.Tables[0].TableName = "Estoque";

            return Ds;
        }

        #endregion

        #region Relatorio Transporte

        /// <summary>
        /// Transport evaluation: takes both a single IdUsuario and an IdUsuarios list, and sends
        /// them as separate parameters along with the job-role, board, region and branch lists and
        /// the dates.
        /// </summary>
        public System.Data.DataSet SelectAvaliacaoTransporte(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null || IdCargo.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            // The list goes to @IdUsuarios, apart from the scalar @IdUsuario above; the two names
            // differ by one letter, so keep them distinct when editing this call.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null || IdUsuarios.Count() == 0 ? null : ZenraVel.Funcoes.Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable Dt = ExecuteDataTable("SelectAvaliacaoTransporte", ListaParametros);

            DataSet Ds = new DataSet("table")
            {
                Tables = { Dt }
            };

            // Set after the table joins the DataSet; the result is read under the name Transporte.
            Ds.Tables[0].TableName = "Transporte";
            return Ds;
        }
        #endregion
    }
}
