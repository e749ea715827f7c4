/*
 * Builds report datasets by filling the shared ListaParametros list with filter values, passing
 * that list and a query name to ExecuteDataTable, and wrapping the returned table in a new
 * DataSet. Each method first replaces ListaParametros with a fresh list, so building and executing
 * must happen within the same call, and parameters from one call never reach the next. Integer
 * arrays become one string each through Geral.ConvertIntArrayToString, while a null array becomes
 * a parameter with a null value. Some methods rename the single result table so callers can find
 * it by a fixed name; the others keep whatever name ExecuteDataTable gave it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BelreVik.Base;
using ZenraVel.Funcoes;
using WellaNix.Base;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Sends 12 parameters: the company and user ids, eight hierarchy filters from IdDiretoria
        /// through IdPromotor, and the two dates. The DataSet it returns holds exactly one table,
        /// whose name is the one ExecuteDataTable assigned, because this method does not rename it.
        /// </summary>
        public DataSet SelectRelatorioExecucaoAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is instance state written by every method in this class, so it is
            // replaced here rather than appended to; keeping the old list would send the previous
            // call's parameters along with these.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // The conditional yields a string, so a null IdDiretoria gives a parameter whose Value
            // is null, and any non-null array, even an empty one, goes through
            // Geral.ConvertIntArrayToString and its string result is sent. For example,
            // IdDiretoria null leaves @IdDiretoria with a null value, while new[] { 3, 7 } sends
            // the string the helper builds for that array. Every array filter in this file follows
            // this same rule.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // DataInicio and DataTermino are passed as the DateTime values received, time of day
            // included, without any change in this method.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The text here names the query to run, and the complete list built above is handed
            // over in one call; the result comes back as a single DataTable.
            var table = ExecuteDataTable("SelectRelatorioExecucaoAnalitico", ListaParametros);
            // The collection initializer calls Tables.Add with the returned table; the DataSet
            // itself is named "table", which is separate from the name of the table it contains.
            return new DataSet("table") { Tables= { table } };
        }

        /// <summary>
        /// Sends 16 parameters: company and user ids, twelve array filters (the eight hierarchy
        /// levels plus IdCargo, IdBandeira, IdRede and IdCliente) and the two dates. Its arguments
        /// and parameter list match SelectAvaliacaoPesquisaAnaliticoExtracao exactly; the two
        /// differ only in the query name and in the name given to the result table.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // These four filters are the ones this method adds beyond the hierarchy set used by
            // SelectRelatorioExecucaoAnalitico, and they keep the same null-or-convert rule.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaAnalitico", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // The only table is renamed SinteticoPesquisa so callers can look it up by that name;
            // Tables[0] is the same object as table, so the change is seen through either
            // reference.
            ds.Tables[0].TableName = "SinteticoPesquisa";
            return ds;
        }

        /// <summary>
        /// Takes the same 16 arguments in the same order as SelectAvaliacaoPesquisaAnalitico and
        /// builds the identical parameter list, but runs the Extracao query and names the table
        /// differently.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaAnaliticoExtracao(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaAnaliticoExtracao", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // A caller switching between this method and SelectAvaliacaoPesquisaAnalitico must
            // also switch the table name it looks up, from SinteticoPesquisa to
            // SinteticoPesquisaExtracao.
            ds.Tables[0].TableName = "SinteticoPesquisaExtracao";
            return ds;
        }

        /// <summary>
        /// Builds six parameters: the IdCargo, IdFilial and IdPromotor filters, the company id and
        /// the two dates. The list starts with IdCargo even though IdCargo is the last array
        /// argument, so the order of entries in the list differs from the order of the arguments.
        /// </summary>
        public DataSet SelectRelatorioFechamentoSomatoria(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Only the six entries above are sent with this query, fewer than the hierarchy-based
            // methods in this file.
            var table = ExecuteDataTable("SelectRelatorioFechamentoSomatoria", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // The single table is renamed Total, which is the name callers use to reach this
            // summed result.
            ds.Tables[0].TableName = "Total";
            return ds;
        }

        /// <summary>
        /// Builds the same six parameters in the same order as SelectRelatorioFechamentoSomatoria;
        /// the two methods differ in the query they run and in the table name they set.
        /// </summary>
        public DataSet SelectRelatorioFechamento(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The query name, SelectRelatorioFechamentoGeral, does not match the method name, so
            // searching for the method name's text will not locate the query this method runs.
            var table = ExecuteDataTable("SelectRelatorioFechamentoGeral", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // Renamed Efetividade, unlike the Total name used by
            // SelectRelatorioFechamentoSomatoria, so each result can be told apart by table name.
            ds.Tables[0].TableName = "Efetividade";
            return ds;
        }

        /// <summary>
        /// Takes the same arguments and builds the same 12 parameters as
        /// SelectRelatorioExecucaoAnalitico, running the Preco query; the result table keeps the
        /// name ExecuteDataTable gave it.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaSinteticoPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaSinteticoPreco", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }

        /// <summary>
        /// Same 12 parameters as SelectAvaliacaoPesquisaSinteticoPreco; only the query name
        /// differs, and the table is not renamed.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaSinteticoRuptura(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaSinteticoRuptura", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }

        /// <summary>
        /// Same 12 parameters as the other two Sintetico methods, running the ShareGondola query;
        /// the table keeps the name ExecuteDataTable assigned.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaSinteticoShareGondola(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaSinteticoShareGondola", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }

        public DataSet SelectAvaliacaoPesquisaFormulario(int IdAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaFormulario", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }

        /// <summary>
        /// Sends the evaluation id and the company id as two parameters and returns the single
        /// result table under its original name.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaQuestionarioItem(int IdAvaliacao, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItem", ListaParametros);
            return new DataSet("table") { Tables = { table } };
        }

        public DataSet SelectAvaliacaoPesquisaQuestionarioItemProduto(int IdAvaliacao, int IdEmpresa, int[] IdCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            // With IdCargo null this parameter's value is null; with any array it carries the
            // string from Geral.ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemProduto", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // Named ItemProduto so it stays distinct from the ItemQuestionario table produced by
            // the sibling method that takes the same arguments.
            ds.Tables[0].TableName = "ItemProduto";
            return ds;
        }

        /// <summary>
        /// Takes the same arguments and builds the same two parameters as
        /// SelectAvaliacaoPesquisaQuestionarioItemProduto, running a different query and naming the
        /// table ItemQuestionario.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaQuestionarioItemQuestionario(int IdAvaliacao, int IdEmpresa, int[] IdCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacao", IdAvaliacao));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemQuestionario", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            ds.Tables[0].TableName = "ItemQuestionario";
            return ds;
        }

        /// <summary>
        /// Sends 17 parameters: company and user ids, twelve array filters, the two dates and
        /// CaminhoImagem. IdCliente comes first among the arrays here, while
        /// SelectAvaliacaoPesquisaAnalitico takes it last, so a caller passing arguments by
        /// position must follow this method's own order.
        /// </summary>
        public DataSet SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // IdCliente is added before the hierarchy filters, matching its position in this
            // method's arguments.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // CaminhoImagem is sent as the string received, so a null string gives a parameter
            // with a null value, the same as a null array filter.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            var table = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar", ListaParametros);
            var ds = new DataSet("table") { Tables = { table } };
            // Renamed SinteticoPesquisaProduto so callers reach this result by a name distinct
            // from the SinteticoPesquisa table of SelectAvaliacaoPesquisaAnalitico.
            ds.Tables[0].TableName = "SinteticoPesquisaProduto";
            return ds;
        }

    }
}
