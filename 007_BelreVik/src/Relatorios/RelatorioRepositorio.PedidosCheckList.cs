/*
 * Runs SQL Server stored procedures behind the report and dashboard screens and returns their rows
 * either as a DataSet for report generation or as typed DTO lists. Each method follows the same
 * path: it replaces the instance's ListaParametros with a new list, adds one named SqlParameter
 * per filter, and passes the procedure name and list to ExecuteDataTable. It then either wraps the
 * resulting DataTable in a new DataSet or maps it with ToList<T>. Integer-array filters are
 * flattened into one string each by Geral.ConvertIntArrayToString, and a null array becomes a null
 * parameter value. Because ListaParametros is instance state rewritten at the start of every call,
 * the list built by one method is only meaningful until the next call on the same object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenraVel.Funcoes;
using WellaNix.Base;
using BelreVik.Base;
using System.Data.SqlClient;
using QualeMex.Relatorios;
using QualeMex.Pedidos;
using QualeMex.Avaliacoes;
using ZenraVel.Enums;

namespace BelreVik.Relatorios
{
    /// <summary>
    /// Classe que faz a comunicação do módulo de relatórios com o banco
    /// </summary>
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Metodo que seleciona os dados para o relatório analitico de is por formulario
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioAnaliticoISPorFormulario(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdCargo, int[] IdCliente,
                                                                            DateTime DataInicio, DateTime DataTermino, int[] IdFormulario, string CaminhoImagem)
        {
            // ListaParametros belongs to the instance, not to this method, so it is replaced here
            // with a new list. Appending to the previous call's list would send that call's
            // parameters to this procedure as well.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            // Each array filter is reduced to a single string so the procedure receives one scalar
            // per filter. A null array leaves Value null, and SqlClient then treats the parameter
            // as not supplied. The procedure's declared default applies, or it raises a
            // missing-parameter error if it has none. An empty array is not null, so it is still
            // converted and sent.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCliente", Value = IdCliente != null ? Geral.ConvertIntArrayToString(IdCliente) : null });
            // The DateTime values are passed unchanged, with their type inferred from the value.
            // No time-of-day trimming happens here, so whatever time component the caller supplies
            // reaches the procedure as is.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdFormulario", Value = IdFormulario != null ? Geral.ConvertIntArrayToString(IdFormulario) : null });
            // The image path string goes through untouched. As with the arrays, a null path leaves
            // Value null, so the parameter is not supplied.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@CaminhoImagem", Value = CaminhoImagem });
            // ExecuteDataTable receives the procedure name as a string and the list built above,
            // and returns one DataTable. The name must match the server object exactly, because
            // nothing here checks it at compile time.
            DataTable data = ExecuteDataTable("SelectRelatorioAnaliticoISPorFormulario", ListaParametros);
            // The collection initializer calls Tables.Add(data), so the DataSet holds exactly one
            // table at index 0, which the next line relies on. The constructor argument becomes
            // the DataSet's own name.
            System.Data.DataSet dataSetRelatorio = new System.Data.DataSet("Relatório Por Formulário")
            {
                Tables = { data }
            };
            // Renaming after the add gives the table a fixed name, whatever name ExecuteDataTable
            // assigned. Any consumer that reads the table by name sees "Relatório", so changing
            // this string changes what those consumers must look up.
            dataSetRelatorio.Tables[0].TableName = "Relatório";
            return dataSetRelatorio;
        }

        /// <summary>
        /// Metodo que seleciona os dados para o relatório do curso
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioCurso(int IdEmpresa, int[] IdUsuarios, int[] IdCargo)
        {
            // Only the company and two array filters are sent for this report. There is no date
            // range or logged-in user parameter, so the procedure gets no period bounds from this
            // method.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });

            // The same single-table flow as the form report: the procedure runs once and its table
            // is wrapped in a DataSet.
            DataTable data = ExecuteDataTable("SelectRelatorioCurso", ListaParametros);
            // Here the DataSet name and the table name set on the next line are the same string.
            var dataSetRelatorio = new System.Data.DataSet("Relatório Curso") { Tables = { data } };
            // The rename targets index 0, which is safe only because the initializer above added
            // exactly one table.
            dataSetRelatorio.Tables[0].TableName = "Relatório Curso";
            return dataSetRelatorio;
        }

        /// <summary>
        /// Seleciona as fotos de cronograma para uma resposta
        /// </summary>
        /// <param name="idResposta">Identificador da resposta</param>
        /// <returns>Lista de fotos</returns>
        public List<RelatorioCronogramaImagemDTO> SelectFotosRespostaCronograma(int idResposta, int IdEmpresa, string caminhoImagemFuncionalidade)
        {
            // A new list is required here for the same reason as elsewhere: the instance-level
            // list would otherwise still hold the previous method's parameters.
            ListaParametros = new List<SqlParameter>();

            // This uses the SqlParameter(name, value) constructor. Because idResposta is an int
            // variable and not the literal 0, C# overload resolution picks the object-value
            // overload, and the type is inferred as int.
            ListaParametros.Add(new SqlParameter("@IdResposta", idResposta));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // If caminhoImagemFuncionalidade is null, the parameter is left unsupplied and the
            // procedure's default for it applies.
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));

            // No DataSet is built here. The DataTable goes straight through
            // ToList<RelatorioCronogramaImagemDTO>, and callers receive that typed list directly.
            return ExecuteDataTable("SelectFotosRespostaCronograma", ListaParametros).ToList<RelatorioCronogramaImagemDTO>();
        }

        /// <summary>
        /// Metodo que seleciona os dados para o relatório de check-outs Lorvofen
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioLorvofenCheckOuts
        (
            int IdEmpresa
            , int IdUsuario
            , int[] IdDiretoria
            , int[] IdRegional
            , int[] IdFilial
            , int[] IdDiretor
            , int[] IdGerenteRegional
            , int[] IdGerenteFilial
            , int[] IdSupervisor
            , int[] IdPromotor
            , int[] IdCargo
            , DateTime DataInicio
            , DateTime DataTermino
        )
        {
            // The filters sent are cargo, diretoria, regional, filial and promotor, plus the
            // company, the logged-in user and the date range. They are added starting with
            // @IdCargo rather than in signature order, and each one carries its own name.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            // Company and logged-in user are scalar ints and always have a value, so unlike the
            // array filters they are always supplied.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            // Each hierarchy array follows the same rule as elsewhere: it becomes one string, or
            // null when the array is null, which leaves that level unfiltered from this side.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdDiretoria", Value = IdDiretoria != null ? Geral.ConvertIntArrayToString(IdDiretoria) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdPromotor", Value = IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null });
            // The date bounds are always sent, because DateTime is a value type and cannot be null
            // here.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // The procedure name is a literal string, and renaming the method does not affect
            // which server object runs.
            DataTable data = ExecuteDataTable("SelectRelatorioLorvofenCheckOuts", ListaParametros);
            // The DataSet is named "table", and the single table is not renamed. It keeps whatever
            // name ExecuteDataTable gave it, so callers should reach it as Tables[0].
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Metodo que seleciona os dados para o relatório da campanha de natal
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioEstoqueWaferCampanhaNatal2024
        (
            int IdEmpresa
            , int IdUsuario
            , int[] IdDiretoria
            , int[] IdRegional
            , int[] IdFilial
            , int[] IdDiretor
            , int[] IdGerenteRegional
            , int[] IdGerenteFilial
            , int[] IdSupervisor
            , int[] IdPromotor
            , int[] IdCargo
            , DateTime DataInicio
            , DateTime DataTermino
        )
        {
            // This method uses the same parameter set as SelectRelatorioLorvofenCheckOuts and binds
            // it by name in the same way. Only the procedure differs.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            // @IdCargo is added first here too; the procedure receives the cargo filter as a
            // single string, or unsupplied when IdCargo is null.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdDiretoria", Value = IdDiretoria != null ? Geral.ConvertIntArrayToString(IdDiretoria) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdPromotor", Value = IdPromotor != null ? Geral.ConvertIntArrayToString(IdPromotor) : null });
            // Both dates are required value-type arguments and are always supplied; the range
            // comparison is done by the procedure.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // The procedure name carries a campaign suffix and must exist under exactly this name
            // on the server.
            DataTable data = ExecuteDataTable("SelectRelatorioEstoqueWaferCampanhaNatal2024", ListaParametros);
            // The result is wrapped in a DataSet named "table" without renaming the table, so
            // consumers index it by position.
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Seleciona os dados para o acompanhamento diário do pedido no dashboard
        /// </summary>
        /// <param name="IdEmpresa">Id empresa</param>
        /// <param name="IdUsuario">Id usuario logado</param>
        /// <param name="IdRegional">Ids regionais</param>
        /// <param name="IdFilial">Ids filiais</param>
        /// <param name="IdCargo">Ids cargos</param>
        /// <param name="IdUsuarios">Ids usuarios</param>
        /// <param name="DataInicio">Data de inicio</param>
        /// <param name="DataTermino">Data final</param>
        /// <param name="enumTipoStatus">0 Aprovado | 1 Cancelado</param>
        /// <returns>Instância do objeto table</returns>
        public List<AcompanhamentoDiarioDTO> SelectAcompanhamentoDiarioPedido(int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            // This method, its Acumulado and Grafico variants, SelectCoberturaDashboard and
            // SelectRelatorioVendas all send the same eight filters. Only this method and
            // SelectRelatorioVendas add @EnumTipoStatus.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            // Regional, filial, cargo and users are arrays flattened to strings. A null array
            // leaves that filter unsupplied.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            // The date range is always sent; whether the end date is inclusive is decided by the
            // procedure.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            // The enum is cast to its underlying int, so the procedure receives the numeric member
            // value. Renumbering or reordering EnumTipoStatusPedido members would change what the
            // procedure filters on, with no compile error.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@EnumTipoStatus", Value = (int)enumTipoStatus });

            // The DataTable is mapped to AcompanhamentoDiarioDTO through the generic ToList
            // extension, so callers receive typed rows and never the table.
            return ExecuteDataTable("SelectAcompanhamentoDiarioPedido", ListaParametros).ToList<AcompanhamentoDiarioDTO>();
        }

        /// <summary>
        /// Seleciona os dados para o acompanhamento diário acumulado do pedido no dashboard
        /// </summary>
        /// <param name="IdEmpresa">Id empresa</param>
        /// <param name="IdUsuario">Id usuario logado</param>
        /// <param name="IdRegional">Ids regionais</param>
        /// <param name="IdFilial">Ids filiais</param>
        /// <param name="IdCargo">Ids cargos</param>
        /// <param name="IdUsuarios">Ids usuarios</param>
        /// <param name="DataInicio">Data de inicio</param>
        /// <param name="DataTermino">Data final</param>
        /// <returns>Instância do objeto table</returns>
        public List<AcompanhamentoDiarioDTO> SelectAcompanhamentoDiarioPedidoAcumulado(int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // This builds the same list as SelectAcompanhamentoDiarioPedido but without
            // @EnumTipoStatus, so callers cannot narrow this series by order status.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            // Array filters again become one string each, or null, which leaves the parameter
            // unsupplied.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // It returns the same DTO type as the daily method, so both results share one shape;
            // only the procedure that fills them differs.
            return ExecuteDataTable("SelectAcompanhamentoDiarioPedidoAcumulado", ListaParametros).ToList<AcompanhamentoDiarioDTO>();
        }

        /// <summary>
        /// Seleciona os dados para o gráfico de acompanhamento diário do pedido no dashboard
        /// </summary>
        /// <param name="IdEmpresa">Id empresa</param>
        /// <param name="IdUsuario">Id usuario logado</param>
        /// <param name="IdRegional">Ids regionais</param>
        /// <param name="IdFilial">Ids filiais</param>
        /// <param name="IdCargo">Ids cargos</param>
        /// <param name="IdUsuarios">Ids usuarios</param>
        /// <param name="DataInicio">Data de inicio</param>
        /// <param name="DataTermino">Data final</param>
        /// <returns>Instância do objeto table</returns>
        public List<AcompanhamentoDiarioGraficoDTO> SelectAcompanhamentoDiarioPedidoGrafico(int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // This uses the same eight filters as the two daily methods above, again with no
            // status filter.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            // A null regional, filial, cargo or user array is not an error here; it just leaves
            // that parameter unsupplied.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // The rows map to AcompanhamentoDiarioGraficoDTO, a different type from the other two
            // daily methods, so the chart procedure's columns need not match theirs.
            return ExecuteDataTable("SelectAcompanhamentoDiarioPedidoGrafico", ListaParametros).ToList<AcompanhamentoDiarioGraficoDTO>();
        }

        /// <summary>
        /// Seleciona os dados para o dashboard de cobertura de pedido
        /// </summary>
        /// <param name="IdEmpresa">Id empresa</param>
        /// <param name="IdUsuario">Id usuario logado</param>
        /// <param name="IdRegional">Ids regionais</param>
        /// <param name="IdFilial">Ids filiais</param>
        /// <param name="IdCargo">Ids cargos</param>
        /// <param name="IdUsuarios">Ids usuarios</param>
        /// <param name="DataInicio">Data de inicio</param>
        /// <param name="DataTermino">Data final</param>
        /// <returns>Listagem de CoberturaDTO</returns>
        public List<CoberturaDTO> SelectCoberturaDashboard(int IdEmpresa, int IdUsuario, int[] IdRegional,
           int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            // The list is built with a collection initializer in one expression, but it is still a
            // new list assigned to the instance member. The effect matches the Add-based methods.
            ListaParametros = new List<SqlParameter>
            {
                new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa },
                new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario },
                new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null },
                new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null },
                new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null },
                new SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null },
                new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio },
                new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino }
            };

            // The coverage rows come back as CoberturaDTO through the same generic table-to-list
            // mapping.
            return ExecuteDataTable("SelectCoberturaDashboard", ListaParametros).ToList<CoberturaDTO>();
        }

        /// <summary>
        /// Seleciona os dados da filial e secundários para o relatório de vendas do pedido
        /// </summary>
        /// <param name="IdEmpresa">Id empresa</param>
        /// <param name="IdUsuario">Id usuario logado</param>
        /// <param name="IdRegional">Ids regionais</param>
        /// <param name="IdFilial">Ids filiais</param>
        /// <param name="IdCargo">Ids cargos</param>
        /// <param name="IdUsuarios">Ids usuarios</param>
        /// <param name="DataInicio">Data de inicio</param>
        /// <param name="DataTermino">Data final</param>
        /// <param name="enumTipoStatus">0 Aprovado | 1 Cancelado</param>
        /// <returns>Instância do objeto table</returns>
        public System.Data.DataSet SelectRelatorioVendas(int IdEmpresa, int IdUsuario, int[] IdRegional,
            int[] IdFilial, int[] IdCargo, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, EnumTipoStatusPedido enumTipoStatus)
        {
            // This sends the same filters as SelectAcompanhamentoDiarioPedido, status included,
            // but returns the raw table inside a DataSet for report generation instead of as DTOs.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuarios", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            // As in the daily method, the status is sent as the enum's integer value, so both
            // methods depend on the same numbering.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@EnumTipoStatus", Value = (int)enumTipoStatus });

            // The sales procedure runs once and yields a single table.
            DataTable data = ExecuteDataTable("SelectRelatorioVendas", ListaParametros);
            // The initializer adds that one table to a DataSet named "table", and the table keeps
            // the name ExecuteDataTable gave it.
            var dataSetRelatorio = new System.Data.DataSet("table")
            {
                Tables = { data }
            };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Método que trás os contadores da visualização geral do checklist
        /// </summary>
        /// <param name="IdEmpresa">Identificador da empresa logada</param>
        /// <param name="IdUsuarioLogado">Identificador do usuario logado</param>
        /// <param name="IdRegional">Identificador da regional</param>
        /// <param name="IdFilial">Identificador da filial</param>
        /// <param name="DataInicio">Data Inicio</param>
        /// <param name="DataTermino">Data Termino</param>
        /// <param name="IdCargo">Identificador da cargo</param>
        /// <param name="IdUsuario">Identificador do usuario</param>
        /// <returns>Contadores do checklist</returns>
        public CheckListContadoresDTO SelectCheckListContadores(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            // In the signature, the dates come before IdCargo and IdUsuario, unlike most methods
            // here. Callers that pass arguments by position must follow this order.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            // The IdUsuario array becomes the @IdUsuario filter string. It is a list of users to
            // filter by, separate from the logged-in user.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null });

            // FirstOrDefault keeps only the first mapped row and drops any others. When the
            // procedure returns no rows, the result is the type's default, which is null if
            // CheckListContadoresDTO is a class, so callers must check for it.
            return ExecuteDataTable("SelectCheckListContadores", ListaParametros).ToList<CheckListContadoresDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Método que busca as visualizações dos checklists dos promotores
        /// </summary>
        /// <param name="IdEmpresa">Identificador da empresa logada</param>
        /// <param name="IdUsuarioLogado">Identificador do usuario logado</param>
        /// <param name="IdRegional">Identificador da regional</param>
        /// <param name="IdFilial">Identificador da filial</param>
        /// <param name="DataInicio">Data inicio</param>
        /// <param name="DataTermino">Data termino</param>
        /// <param name="IdCargo">Identificador do cargo</param>
        /// <param name="IdUsuario">Identificador do usuario</param>
        /// <param name="Status">Identificador do Status</param>
        /// <returns>Listagem de CheckListListagemDTO</returns>
        public List<CheckListListagemDTO> SelectCheckListListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, string caminhoImagem)
        {
            // This sends both the logged-in user id (@IdUsuarioLogado, a scalar) and the user
            // filter (@IdUsuario, a flattened array). The two must not be swapped.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuarioLogado", Value = IdUsuarioLogado });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null });
            // Status is a plain int with no enum, so the procedure alone gives each value its
            // meaning. Any int passes through unchecked.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@Status", Value = Status });
            // A null caminhoImagem leaves @CaminhoImagem unsupplied.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@CaminhoImagem", Value = caminhoImagem });
            // The generic ToList maps the rows to CheckListListagemDTO, and the trailing LINQ
            // ToList copies that list into a new list of the same items.
            return ExecuteDataTable("SelectCheckListListagem", ListaParametros).ToList<CheckListListagemDTO>().ToList();
        }

        /// <summary>
        /// Método que busca as fotos das respostas de um checklist
        /// </summary>
        /// <param name="idAvaliacao">Identificador da avaliacao</param>
        /// <param name="caminhoImagemFuncionalidade">caminho pras imagems</param>
        /// <returns>Listagem de CheckListImagemDTO</returns>
        public List<CheckListImagemDTO> SelectFotosCheckList(int idAvaliacao, string caminhoImagemFuncionalidade)
        {
            // The photos are looked up by the evaluation id and the image path only.
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdAvaliacao", Value = idAvaliacao });
            // A null path is not rejected here; the parameter is simply left unsupplied.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@CaminhoImagemFuncionalidade", Value = caminhoImagemFuncionalidade });

            // The rows are returned as a typed CheckListImagemDTO list with no DataSet wrapper.
            return ExecuteDataTable("SelectFotosCheckList", ListaParametros).ToList<CheckListImagemDTO>();
        }

        /// <summary>
        /// Metodo que seleciona os dados para o relatório analitico do checklist.
        /// </summary>
        /// <returns>DataSet para a geração do relatorio.</returns>
        public System.Data.DataSet SelectRelatorioAnaliticoCheckList(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            // The scalar IdUsuario argument is sent under the name @IdUsuarioLogado. The C# and
            // procedure names are crossed here, so renaming either side must keep this mapping.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuarioLogado", Value = IdUsuario });

            // Regional, filial and cargo follow the usual rule: flattened to one string, or
            // unsupplied when the array is null.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            // The IdUsuarios array goes out as @IdUsuario, which completes the crossed mapping:
            // the procedure's @IdUsuario is the user filter, not the logged-in user.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // This runs the analytic checklist procedure once with the list above.
            DataTable data = ExecuteDataTable("SelectRelatorioAnaliticoCheckList", ListaParametros);
            // The single table is wrapped in a DataSet named "table" and keeps its original table
            // name.
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Método que seleciona os dados para o relatório analitico da agenda.
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioAnaliticoAgendaTarefas(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            // Only the company, the date range and a user array are sent; there is no logged-in
            // user parameter for this report.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });
            // IdUsuario is an array here, flattened to a string, or unsupplied when null.
            ListaParametros.Add(new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null });

            // The procedure name differs from the method name, so a search by method name will not
            // find the server object; search by this string instead.
            DataTable data = ExecuteDataTable("SelectRelatorioAgendaProgramadaRealizadaJustificadaIxranoMelsarix", ListaParametros);
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Método que seleciona os dados para o relatório analitico dos processos.
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet SelectRelatorioAnaliticosProcessos(int[] IdUsuario, int[] IdCargo, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            // Only these five filters are sent, and no company or logged-in user id is included.
            // Whatever scoping applies comes from these values and the procedure. The trailing
            // comma after the last item is valid in a collection initializer.
            ListaParametros = new List<SqlParameter>
            {
                new SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null },
                new SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null },
                new SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null },
                new SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio },
                new SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino },
            };

            // The procedure name is singular while the method name is plural; the string is what
            // selects the server object.
            DataTable data = ExecuteDataTable("SelectRelatorioAnaliticoProcesso", ListaParametros);
            // The same one-table DataSet named "table" as the other analytic reports.
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }

        /// <summary>
        /// Metodo que seleciona os dados para o relatório analitico do checklist.
        /// </summary>
        /// <returns>DataSet para a geração do relatorio.</returns>
        public System.Data.DataSet SelectRelatorioAnaliticoCheckListMivato(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdEmpresa", Value = IdEmpresa });
            // As in SelectRelatorioAnaliticoCheckList, the scalar IdUsuario is sent as
            // @IdUsuarioLogado.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuarioLogado", Value = IdUsuario });

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdRegional", Value = IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdFilial", Value = IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdCargo", Value = IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null });
            // The IdUsuarios array is sent as @IdUsuario, the same crossed naming as the other
            // analytic checklist method. Both methods must change together if the procedures'
            // parameter names change.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@IdUsuario", Value = IdUsuarios != null ? Geral.ConvertIntArrayToString(IdUsuarios) : null });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataInicio", Value = DataInicio });
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter() { ParameterName = "@DataTermino", Value = DataTermino });

            // The parameter list is built exactly as in SelectRelatorioAnaliticoCheckList; only
            // the procedure name selects this variant.
            DataTable data = ExecuteDataTable("SelectRelatorioAnaliticoCheckListMivato", ListaParametros);
            // The result is wrapped in a DataSet named "table" with one table, reachable as
            // Tables[0].
            var dataSetRelatorio = new System.Data.DataSet("table") { Tables = { data } };
            return dataSetRelatorio;
        }
    }
}
