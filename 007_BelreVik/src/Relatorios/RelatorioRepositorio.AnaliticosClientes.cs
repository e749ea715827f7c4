/*
 * Runs report queries. Each method turns its scalar arguments and optional integer-array filters
 * into a new list of SqlParameter objects. It passes that list, with a stored procedure name, to
 * the inherited ExecuteDataTable, then wraps the one DataTable it gets back in a new DataSet. The
 * parameter list is kept in the inherited ListaParametros member, which every method replaces with
 * a new list at its start rather than clearing. Array filters are turned into strings by
 * Geral.ConvertIntArrayToString, and a null array becomes a null parameter value. What an absent
 * filter means is left to each procedure, and no method here reads or changes the returned rows.
 */
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using WellaNix.Base;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        public DataSet SelectRelatorioAnaliticoAtendimentoNortalor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                                                int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned here instead of appending to the old one, so the entries
            // added below are the only ones ExecuteDataTable sees for this call.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // The conditional makes the value either null or the string built from the array. A
            // null array is never handed to ConvertIntArrayToString. An empty array is not null,
            // so it is still converted, and what it turns into is up to that helper.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // The array parameter is named IdUsuarios but is bound to @IdExecutor. A maintainer
            // matching C# names to procedure parameters must follow the string here, not the
            // argument name.
            ListaParametros.Add(new SqlParameter("@IdExecutor", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // Both dates are passed unchanged, time part included. Whether DataTermino is
            // inclusive, and whether DataInicio may be later than DataTermino, is decided by the
            // procedure and is not checked here.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure name string must match the database object exactly. Here it is the
            // same as the method name, which is not true of every method in this class.
            DataTable table = ExecuteDataTable("SelectRelatorioAnaliticoAtendimentoNortalor", ListaParametros);
            // The collection initializer calls Tables.Add with the returned table. If
            // ExecuteDataTable returned null, that Add would throw, and a table already owned by
            // another DataSet would also be rejected.
            var ds = new DataSet("Atendimento")
            {
                Tables = { table }                
            };
            // Renaming the single table to the DataSet's name means a lookup by
            // ds.Tables["Atendimento"] finds it as well as ds.Tables[0].
            ds.Tables[0].TableName = "Atendimento";

            return ds;
        }

        /// <summary>
        /// Same parameter pattern as the method above, plus a single IdFormulario, which is sent as
        /// a plain integer rather than as a list.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoPesquisaQuestionarioNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                                                int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // IdFormulario is a scalar int, so zero or any other value is sent as it is. It is
            // never null.
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdExecutor", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The table is not renamed afterwards, so it keeps whatever name ExecuteDataTable gave
            // it. Only the DataSet is named "RelatorioPesquisa".
            DataTable table = ExecuteDataTable("SelectRelatorioAnaliticoPesquisaQuestionarioNortalor", ListaParametros);
            // This DataSet name is also used by SelectRelatorioAnaliticoPesquisaProdutoNortalor,
            // so a consumer cannot tell the two results apart by DataSet name alone.
            var ds = new DataSet("RelatorioPesquisa")
            {
                Tables = { table }
            };
            return ds;
        }

        /// <summary>
        /// Has the same signature and parameter list as the questionnaire method above and differs
        /// only in the procedure it calls. Like that method, it leaves the table name as returned.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoPesquisaProdutoNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                                                int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdExecutor", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // This is the only line that separates the result from the questionnaire variant, so
            // both methods must be kept in step when a filter is added.
            DataTable table = ExecuteDataTable("SelectRelatorioAnaliticoPesquisaProdutoNortalor", ListaParametros);
            var ds = new DataSet("RelatorioPesquisa")
            {
                Tables = { table }
            };
            return ds;
        }

        public DataSet SelectRelatorioAnalitivoPorFormularioNortalor(int IdEmpresa, int IdUsuario, int IdFormulario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                                                int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdExecutor", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // caminhoImagem is passed as given. A null string goes through as a null parameter
            // value, with no check or default applied here.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            DataTable table = ExecuteDataTable("SelectRelatorioAnalitivoPorFormularioNortalor", ListaParametros);
            // The DataSet and table names contain spaces. They are used only as names, so lookups
            // must use the exact string "Pesquisa por Formulario".
            var ds = new DataSet("Pesquisa por Formulario")
            {
                Tables = { table }
            };
            // Renamed so that the table name equals the DataSet name, as in most methods of this
            // class.
            ds.Tables[0].TableName = "Pesquisa por Formulario";
            return ds;
        }

        public DataSet SelectRelatorioAnalitivoPorIndicadorGarsator(int IdEmpresa, int IdUsuario, int IdIndicador, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdCargo, int[] IdUsuarios,
                                                int[] IdBandeira, int[] IdRede, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // IdIndicador goes in the position IdFormulario takes in the sibling methods. The
            // order of Add calls only shapes the list, and each value is identified by its "@"
            // name.
            ListaParametros.Add(new SqlParameter("@IdIndicador", IdIndicador));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdExecutor", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            // Calls a procedure whose name, like this method's, keeps the "Analitivo" spelling and
            // the Garsator suffix. Only the procedure name and the IdIndicador parameter separate
            // this from the per-form report.
            DataTable table = ExecuteDataTable("SelectRelatorioAnalitivoPorIndicadorGarsator", ListaParametros);
            var ds = new DataSet("Relatório de Pesquisas")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório de Pesquisas";
            return ds;
        }

        public DataSet SelectRelatorioCronogramaSintetico(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino,
                                                        int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // Unlike the analytic methods above, the name used here is @IdUsuarios. Copying a line
            // between the two groups without changing this name would bind to a different
            // procedure parameter.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // IdEmpresas is added last, after the dates, which matches its position in the
            // signature. Both the scalar @IdEmpresa and this list are sent together.
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            DataTable table = ExecuteDataTable("SelectRelatorioCronogramaSintetico", ListaParametros);
            var ds = new DataSet("Relatório Cronograma Sintético")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Cronograma Sintético";
            return ds;
        }

        /// <summary>
        /// Same filters as SelectRelatorioCronogramaSintetico, plus caminhoImagem, and it calls a
        /// separate extraction procedure. It returns a DataSet with the same name as the
        /// non-extraction version.
        /// </summary>
        public DataSet SelectRelatorioCronogramaSinteticoExtracao(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino,
                                                                string caminhoImagem, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // @CaminhoImagem is inserted before @IdEmpresas here, while in the signature
            // caminhoImagem also comes before IdEmpresas. Each value is identified by its name,
            // not its position.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            DataTable table = ExecuteDataTable("SelectRelatorioCronogramaSinteticoExtracao", ListaParametros);
            var ds = new DataSet("Relatório Cronograma Sintético")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Cronograma Sintético";
            return ds;
        }

        /// <summary>
        /// Has the same filters as the two synthetic schedule methods but no IdEmpresas list and no
        /// image path. It calls SelectRelatorioCronogramaExterno.
        /// </summary>
        public DataSet SelectRelatorioCronogramaExterno(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // With no @IdEmpresas entry in the list, this procedure receives only the scalar
            // company id as company filter.
            DataTable table = ExecuteDataTable("SelectRelatorioCronogramaExterno", ListaParametros);
            var ds = new DataSet("Relatório Cronograma Externo")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Cronograma Externo";
            return ds;
        }

        /// <summary>
        /// Accepts the full set of organisational, customer, role and user filters, but builds its
        /// list from the company and the date range only.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoHunter(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdRede, int[] IdBandeira, 
                                                    int[] IdCliente, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // The list holds three entries, so the array arguments have no effect on the query
            // this method sends.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure name, SelectRelatorioHunter, differs from the method name, so
            // searching the database for the method name will not find it.
            DataTable table = ExecuteDataTable("SelectRelatorioHunter", ListaParametros);
            var ds = new DataSet("Relatório Hunter")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Hunter";
            return ds;
        }

        public DataSet SelectRelatorioAnaliticoFendaren(int IdEmpresa, int[] IdUsuario, DateTime DataInicio, DateTime DataTermino, int[] IdRegional, int[] IdFilial)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // Because IdUsuario is an int[] in this method, it goes through the same
            // null-or-convert step as the other lists, unlike the scalar @IdUsuario in the other
            // methods.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));

            DataTable table = ExecuteDataTable("SelectRelatorioAnaliticoFendaren", ListaParametros);
            var ds = new DataSet("Relatório Pesquisa")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Pesquisa";
            return ds;
        }

        /// <summary>
        /// Filters by network, banner, client and user lists plus the scalar company and user ids,
        /// then runs SelectRelatorioMetragem. The result table is renamed to "Relatório Metragem".
        /// </summary>
        public DataSet SelectRelatorioMetragem(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // Uses the @IdUsuarios name, as the schedule methods do, for the user array.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            DataTable table = ExecuteDataTable("SelectRelatorioMetragem", ListaParametros);
            var ds = new DataSet("Relatório Metragem")
            {
                Tables = { table }
            };
            ds.Tables[0].TableName = "Relatório Metragem";
            return ds;
        }

        /// <summary>
        /// Has the widest list-filter set in this class: network, banner, client, user, building,
        /// room, form and company lists. Here IdFormulario is an array, not the scalar used by the
        /// survey methods.
        /// </summary>
        public DataSet SelectRelatorioFacilitieCronograma(int IdEmpresa, int IdUsuario, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdUsuarios, int[] IdPredio, int[] IdAmbiente,
                                                            int[] IdFormulario, DateTime DataInicio, DateTime DataTermino, int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // The building and room filters follow the same null-or-convert rule. Passing null for
            // either sends a null value, while an empty array is still converted.
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio == null ? null : Geral.ConvertIntArrayToString(IdPredio)));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente == null ? null : Geral.ConvertIntArrayToString(IdAmbiente)));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // As in the synthetic schedule methods, @IdEmpresas is added after the dates and
            // travels alongside the scalar @IdEmpresa.
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas == null ? null : Geral.ConvertIntArrayToString(IdEmpresas)));

            DataTable table = ExecuteDataTable("SelectRelatorioFacilitieCronograma", ListaParametros);
            var ds = new DataSet("Relatório Facilities")
            {
                Tables = { table }
            };
            // Renamed to match the DataSet, so ds.Tables["Relatório Facilities"] and ds.Tables[0]
            // refer to the same table.
            ds.Tables[0].TableName = "Relatório Facilities";
            return ds;
        }
    }
}
