/*
 * Builds report and dashboard queries. Each method binds its filters to named stored-procedure
 * parameters and runs one procedure through ExecuteDataTable. Every method follows the same path:
 * it replaces the shared ListaParametros list with a new one, adds scalar filters as they are and
 * integer-array filters as the string Geral.ConvertIntArrayToString makes of them, then passes
 * that list to a single procedure. Results go back either as a DataSet wrapping the one returned
 * table or as a typed list built by Geral.ToList. Only the course-progress PDF method reshapes the
 * rows, grouping them by CPF into one header per employee with a nested list of course details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QualeMex.Global;
using QualeMex.Relatorios;
using WellaNix;
using WellaNix.Base;
using WellaNix.Relatorios;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {

        /// <summary>
        /// Select do relatorio de acesso da sydezo
        /// </summary>
        /// <param name="IdEmpresa">Integer que contém o ID da empresa</param>
        /// <param name="IdUsuarios">Array de integer que contém os IDs do Usuario</param>
        /// <param name="IdBandeira">Array de integer que contém os IDs da Bandeira</param>
        /// <param name="IdCliente">Array de integer que contém os IDs dos Clientes</param>
        /// <param name="DataInicio">Data completa (DateTime) do inicio da pesquisa</param>
        /// <param name="DataTermino">Data completa (DateTime) do fim da pesquisa</param>
        /// <returns>Retorna um dataSet</returns>
        public DataSet SelectAcessosSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdBandeira, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // Assigning a new list means no parameter from an earlier call on this repository
            // carries into this one. This must happen before the Adds, because the list is what
            // gets handed to ExecuteDataTable below.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array is sent as a null parameter value rather than being converted, so an
            // absent filter reaches the procedure as null instead of as a string. Note that the
            // plural IdUsuarios array travels under the singular name @IdUsuario here.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // Both dates are passed whole, time part included, and nothing here truncates them; a
            // DataTermino at midnight reaches the procedure as midnight, not as the end of that
            // day.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The procedure's single result set comes back as one DataTable, which is the whole
            // content of the report.
            DataTable pdt_Accesses = ExecuteDataTable("SelectRelatorioAcessosSydezo", ListaParametros);
            // The collection initializer calls Tables.Add on a DataSet named "table", so the
            // result holds exactly one table: the one the procedure returned.
            return new DataSet("table") { Tables = { pdt_Accesses } };
        }

        /// <summary>
        /// Runs SelectRelatorioAcessosPositivacaoSydezo and wraps its single table in a DataSet
        /// named "table", the same shape SelectAcessosSydezo returns.
        /// </summary>
        public DataSet SelectAcessosPositivacaoSydezo(int IdEmpresa, int[] IdUsuarios, int[] IdRede, int[] IdBandeira, int[] IdCliente, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // This method takes the same filters as SelectAcessosSydezo plus @IdRede. The
            // parameters are bound by name, so the order they are added in does not matter to the
            // procedure.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            // @IdRede follows the same rule as the other array filters: null stays null, and
            // anything else becomes the converted string.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            DataTable pdt_AccessesPositivacao = ExecuteDataTable("SelectRelatorioAcessosPositivacaoSydezo", ListaParametros);
            // Callers get the same one-table DataSet shape as the plain access report, so code
            // reading Tables[0] works for both.
            return new DataSet("table") { Tables = { pdt_AccessesPositivacao } };
        }

        /// <summary>
        /// Select do relatorio de resultados da sydezo
        /// </summary>
        /// <param name="IdEmpresa">Integer que contém o ID da empresa</param>
        /// <param name="IdBandeira">Integer que contém o ID da Bandeira</param>
        /// <param name="IdCliente">Array de integer que contém os IDs dos Clientes</param>
        /// <param name="IdUsuarios">Array de integer que contém os IDs do Usuario</param>
        /// <param name="Promotor">Booleano que define se é Promotor ou não</param>
        /// <param name="Vendedor">Booleano que define se é Vendedor ou não</param>
        /// <param name="Gerente">Booleano que define se é Gerente ou não</param>
        /// <param name="Diretor">Booleano que define se é Diretor ou não</param>
        public DataSet SelectResultadoSydezo(int IdEmpresa, int IdBandeira, bool Promotor, bool Vendedor, bool Gerente, bool Diretor, int[] IdCliente, int[] IdUsuarios)
        {
            // Unlike the access reports, this method has no date range; it filters by company, a
            // single banner, four role flags and two optional id lists.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // IdBandeira is a single int here, not an array, so it is always sent with a value and
            // never as null.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira));
            // The four role flags go to the procedure as booleans and are also read again below to
            // pick the name of the result table.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Promotor", Promotor));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Vendedor", Vendedor));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Gerente", Gerente));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Diretor", Diretor));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));

            // The table returned here is the one renamed below according to the role flags.
            DataTable pdt_Accesses = ExecuteDataTable("SelectResultadoSydezo", ListaParametros);
            // The table is added explicitly instead of through an initializer so it can be reached
            // as ds.Tables[0] and renamed afterwards.
            var ds = new DataSet("table");
            ds.Tables.Add(pdt_Accesses);

            // The checks run in order and each one overwrites the name, so when several flags are
            // true the last true one wins. For example, Promotor and Gerente both true gives
            // "Gerente". When all four are false, the table keeps whatever name ExecuteDataTable
            // gave it.
            if (Promotor)
                ds.Tables[0].TableName = "Promotor";
            if (Vendedor)
                ds.Tables[0].TableName = "Vendedor";
            if (Gerente)
                ds.Tables[0].TableName = "Gerente";
            if (Diretor)
                ds.Tables[0].TableName = "Diretor";

            // The DataSet itself stays named "table"; only the inner table's name reflects the
            // role.
            return ds;
        }
        /// <summary>
        /// Busca Bandeira que posuem Campanhas
        /// </summary>
        public List<BandeiraDTO> SelectBandeirasCampanhas(int IdEmpresa)
        {
            // The company id is the only filter for this lookup.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));

            // Geral.ToList turns the returned rows into BandeiraDTO objects. An empty result set
            // gives whatever ToList returns for an empty table.
            return Geral.ToList<BandeiraDTO>(ExecuteDataTable("SelectBandeirasCampanhas", ListaParametros));
        }

        public DataSet SelectRelatorioAnaliticoContagemCestos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            // The list is replaced before any Add for the same reason as in the other methods:
            // nothing from a previous query may leak in.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // Here @IdUsuario carries one int, whereas in the access reports the same parameter
            // name carries a converted array of ids; the procedures differ in what they expect
            // under that name.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // The date range is passed unchanged, time part included.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The procedure's rows come back as a single table and are returned wrapped in a
            // DataSet named "table".
            DataTable pdt_ContagemCestos = ExecuteDataTable("SelectRelatorioAnaliticoContagemCestos", ListaParametros);
            return new DataSet("table") { Tables = { pdt_ContagemCestos } };
        }

        /// <summary>
        /// Metodo que busca as tarefas pendentes, concluidas e nao realizadas do dashboard de facilities do tipo cronograma
        /// </summary>
        public List<FalitiesTarefasDashDTO> SelectRespostaFacilitiesCronogramaTarefas(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            // The three task methods that follow share this exact set of three parameters.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira));
            // DataInicio is bound under the name @Data, not @DataInicio, so a rename on either
            // side has to keep the two in step.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Data", DataInicio));

            // Rows are mapped to FalitiesTarefasDashDTO through Geral.ToList, so column names
            // returned by the procedure must match what that mapping expects for the DTO.
            return Geral.ToList<FalitiesTarefasDashDTO>(ExecuteDataTable("SelectRespostaFacilitiesCronogramaTarefas", ListaParametros));
        }

        /// <summary>
        /// Metodo que seleciona as tarefas de um determinado período
        /// </summary>
        public List<FalitiesTarefasDashDTO> SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            // Only the procedure name in the final call differs from the previous method; changing
            // the filters of one task query does not change the others.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Data", DataInicio));

            // The result is mapped into the same FalitiesTarefasDashDTO type as the other two task
            // queries.
            return Geral.ToList<FalitiesTarefasDashDTO>(ExecuteDataTable("SelectRespostaFacilitiesCronogramaTarefasPorPeriodo", ListaParametros));
        }

        /// <summary>
        /// Metodo que seleciona as tarefas gerais de um determinado período
        /// </summary>
        public List<FalitiesTarefasDashDTO> SelectRespostaFacilitiesCronogramaTarefasGerais(int IdEmpresa, int IdBandeira, DateTime DataInicio)
        {
            // This is the third variant with the same parameters. Here too, DataInicio travels as
            // @Data.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdBandeira", IdBandeira));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Data", DataInicio));

            // The result is the same DTO list shape, produced by a different procedure.
            return Geral.ToList<FalitiesTarefasDashDTO>(ExecuteDataTable("SelectRespostaFacilitiesCronogramaTarefasGerais", ListaParametros));
        }

        /// <summary>
        /// Metodo que seleciona o relatorio cronograma analitico
        /// </summary>
        public DataSet SelectRelatorioCronogramaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            // From here on the order matches the procedure's parameter names, not its positions;
            // each value is matched by its @ name.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // @IdUsuario carries the single IdUsuario int, while @IdUsuarios below carries the
            // converted array; both reach the procedure side by side.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            // The client filter follows the same null-or-converted-string rule as the other
            // arrays.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The single table from the procedure is the report body.
            DataTable pdt_CronogramaAnalitico = ExecuteDataTable("SelectRelatorioCronogramaAnalitico", ListaParametros);
            // Unlike the access reports, this DataSet is named "CronogramaAnalitico", so code
            // reading DataSetName sees a report-specific name.
            return new DataSet("CronogramaAnalitico") { Tables = { pdt_CronogramaAnalitico } };
        }

        /// <summary>
        /// Metodo que seleciona o relatorio EPI analitico
        /// </summary>
        public DataSet SelectRelatorioEPIAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // The filters bound here match the cronograma report's, except that @IdCargo and
            // @IdCliente are not added.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // As in the cronograma report, the singular @IdUsuario gets the int and the plural
            // @IdUsuarios gets the converted array.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The procedure's single table is returned as it came back.
            DataTable pdt_EPIAnalitico = ExecuteDataTable("SelectRelatorioEPIAnalitico", ListaParametros);
            // The DataSet is named "EPIAnalitico", which sets it apart from the other report
            // DataSets by DataSetName.
            return new DataSet("EPIAnalitico") { Tables = { pdt_EPIAnalitico } };
        }

        /// <summary>
        /// Metodo que seleciona o relatorio EPI Pdf
        /// </summary>
        public List<RelatorioEpiPdfDTO> SelectRelatorioEpiPdf(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, string CaminhoAssinatura)
        {
            // The parameters bound here are the same as the EPI analytical report's, plus one
            // string for the signature path.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            // CaminhoAssinatura is passed as the plain string it arrived as, null included; no
            // conversion or checking happens here.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CaminhoAssinatura", CaminhoAssinatura));

            // The procedure name is spelled SelectRelatorioEPIPDF, in a different case from the
            // method name, and its rows are mapped to RelatorioEpiPdfDTO through Geral.ToList.
            return Geral.ToList<RelatorioEpiPdfDTO>(ExecuteDataTable("SelectRelatorioEPIPDF", ListaParametros));

        }

        /// <summary>
        /// Metodo que seleciona as imagens do relatorio cronograma pdf
        /// </summary>
        public List<BookFotosGenericoDTO> SelectBookImagensCronograma(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, int[] IdUsuarios, int[] IdCargo, int[] IdCliente, string CaminhoSelectImagemFuncionalidadeIndicador, DateTime DataInicio, DateTime DataTermino)
        {
            // This method binds the nine filters of the cronograma analytical report plus an image
            // path, so the two can be driven by the same filter set.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();

            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // The path argument is bound as @CaminhoImagem, a shorter name than the C# parameter,
            // so renaming must follow the @ name.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@CaminhoImagem", CaminhoSelectImagemFuncionalidadeIndicador));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            // The date range goes last, passed whole like everywhere else.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // Each row becomes a BookFotosGenericoDTO through Geral.ToList; the list is returned
            // without any further shaping.
            return Geral.ToList<BookFotosGenericoDTO>(ExecuteDataTable("SelectBookImagensCronograma", ListaParametros));

        }

        /// <summary>
        /// This method takes a smaller filter set than the PDF variant below: there is no promoter,
        /// role or client filter, only the hierarchy arrays, users and dates.
        /// </summary>
        public DataSet SelectRelatorioProgressoCurso(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            // @IdUsuarios gets the converted array, while @IdUsuario above keeps the single int.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // The procedure returns the training progress rows as one table.
            DataTable pdt_RelatorioProgressoCursoDTO = ExecuteDataTable("SelectRelatorioProgressoCurso", ListaParametros);
            // The DataSet is named "Treinamento" instead of "table".
            return new DataSet("Treinamento") { Tables = { pdt_RelatorioProgressoCursoDTO } };
        }

        /// <summary>
        /// Buscar dados para fazer o PDF de relatorio de treinamento (relatório de colaborador)
        /// </summary>
        /// <param name="IdEmpresa">ID da empresa</param>
        /// <param name="IdUsuario">ID do usuario que esta logado</param>
        /// <param name="IdDiretoria">ID das diretorias</param>
        /// <param name="IdRegional">ID das regionais</param>
        /// <param name="IdFilial">ID das filiais</param>
        /// <param name="IdUsuarios">ID dos usuarios</param>
        /// <param name="DataInicio">Data de início</param>
        /// <param name="DataTermino">Data de termino</param>
        /// <returns>Dados do procedimento armazenado</returns>
        public List<RelatorioProgressoCursoPDFDTO> SelectRelatorioProgressoCursoPDF(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            List<RelatorioProgressoCursoPDFDTO> retorno = new List<RelatorioProgressoCursoPDFDTO>();

            // This method binds the same parameters as SelectRelatorioProgressoCurso, but calls a
            // different procedure and reshapes the result.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarios", IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            // Each returned row is flat: it repeats the employee's fields next to one course,
            // module and step result. The list is built once so that both passes below read the
            // same rows.
            List<RetornoRelatorioProgressoCursoPDFDTO> retornoRelatorioProgressoCursoPDFDTO = Geral.ToList<RetornoRelatorioProgressoCursoPDFDTO>(ExecuteDataTable("SelectRelatorioProgressoCursoPDF", ListaParametros));


            // In the header pass, each row is projected to employee fields only, then grouped by
            // CPF with First, so a CPF's first row decides its header and any differing later
            // values are dropped. LINQ GroupBy keeps groups in order of first appearance. For
            // example, rows A1, B1, A2 give the headers A and B, in that order.
            retorno = retornoRelatorioProgressoCursoPDFDTO.Select(s => new RelatorioProgressoCursoPDFDTO()
            {
                Periodo = s.Periodo,
                Empregado = s.Empregado,
                Cargo = s.Cargo,
                CPF = s.CPF,
                PIS = s.PIS,
                Matricula = s.Matricula,
                DataAdmissao = s.DataAdmissao,
                Setor = s.Setor,
                SetorCNPJ = s.SetorCNPJ,
                CarteiraTrabalho = s.CarteiraTrabalho,
                Serie = s.Serie,
                CentroCusto = s.CentroCusto,
                HorarioTrabalho = s.HorarioTrabalho,
            }).GroupBy(g => g.CPF).Select(s => s.First()).ToList();

            // In the detail pass, each header scans every flat row again and keeps the ones whose
            // CPF equals its own. Since the headers came from those same CPF values, every row
            // ends up under exactly one header.
            foreach (RelatorioProgressoCursoPDFDTO usuario in retorno)
            {
                // The course fields are copied in row order. Continuing the example, A's list
                // holds A1 then A2, and B's list holds only B1.
                usuario.ListaRelatorioProgressoCursoPDFDetalhe = retornoRelatorioProgressoCursoPDFDTO.Where(w => w.CPF == usuario.CPF).Select(s => new RelatorioProgressoCursoPDFDetalheDTO()
                {
                    Curso = s.Curso,
                    Modulo = s.Modulo,
                    Etapa = s.Etapa,
                    TipoEtapa = s.TipoEtapa,
                    Status = s.Status,
                    Questionario = s.Questionario,
                    Resposta = s.Resposta,
                    Nota = s.Nota,
                    DataRealizacao = s.DataRealizacao
                }).ToList();
            }

            // When the procedure returns no rows, both passes do nothing and an empty list is
            // returned.
            return retorno;
        }


    }
}
