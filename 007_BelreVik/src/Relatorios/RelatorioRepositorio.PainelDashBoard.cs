/*
 * Wraps a set of dashboard and report stored procedures for the data layer: each public method
 * builds SqlParameter objects from its arguments, runs one procedure through the inherited
 * ExecuteDataTable or ExecuteScalar helpers, and shapes the result. The result comes back as a DTO
 * list via Geral.ToList, a string, or a single-table DataSet. Integer-array filters are turned
 * into one string parameter with Geral.ConvertIntArrayToString, and null arrays stay null. Every
 * method first assigns a fresh list to the shared ListaParametros field, so parameters from an
 * earlier call are never carried into the next one.
 */
using QualeMex.Global;
using System;
using System.Collections.Generic;
using System.Data;
using WellaNix;
using System.Data.SqlClient;
using ZenraVel.Funcoes;
using QualeMex;
using QualeMex.Relatorios;
using BelreVik.Base;
using WellaNix.Base;
using QualeMex.Painel;
using System.Linq;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensSelsara(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            // Replacing the list rather than clearing it matters because ListaParametros is a
            // field on the repository, and the procedure would otherwise receive leftover
            // parameters from the previous query.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Each array filter follows the same pattern: a null array is sent as a null value
            // without calling the converter, while a non-null array, even an empty one, goes
            // through Geral.ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // Scalar ints are passed as they stand, so an IdTipoIndicador of 0 reaches the
            // procedure as 0 and not as null.
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            // The image path is forwarded unchanged; the procedure receives it alongside the
            // filters and no path handling happens here.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            // The DataTable produced by the procedure is handed straight to Geral.ToList, which
            // yields the RelatorioAvaliacaoImagemDTO list returned to the caller.
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensSelsara", ListaParametros));
        }

        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensQuadaRia(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // @IdCargo is the only parameter this method adds beyond the Selsara gallery; it uses
            // the same null-or-convert rule as the other array filters.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            // The procedure name is the only thing that separates this method from the
            // Abastecimento variant, so a change to the parameter set must be made in both to keep
            // them aligned.
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensQuadaRia", ListaParametros));
        }

        /// <summary>
        /// This variant takes the same parameters as SelectGaleriaImagensQuadaRia but calls the
        /// Abastecimento procedure.
        /// </summary>
        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensQuadaRiaAbastecimento(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
        {
            // The parameter list below must stay identical to SelectGaleriaImagensQuadaRia,
            // because callers use the two methods interchangeably apart from the procedure they
            // reach.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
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
            ListaParametros.Add(new SqlParameter("@IdTipoIndicador", IdTipoIndicador));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            // Rows are mapped into the same RelatorioAvaliacaoImagemDTO type as the other gallery
            // queries, so the Abastecimento procedure has to return columns that fit that DTO.
            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(ExecuteDataTable("SelectGaleriaImagensQuadaRiaAbastecimento", ListaParametros));
        }


        /// <summary>
        /// Queries the activities panel with the company and hierarchy filters only; there is no
        /// user, cargo, banner, network or client parameter, so any scoping by user must come from
        /// the procedure or the caller.
        /// </summary>
        public List<PainelAtividadesDTO> SelectPainelAtividades(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            // The dates are added after the filters here. SqlClient binds parameters by name, so
            // their position in the list does not matter to the procedure.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Each row of the SelectPainelAtividades result becomes one PainelAtividadesDTO.
            return Geral.ToList<PainelAtividadesDTO>(ExecuteDataTable("SelectPainelAtividades", ListaParametros));
        }

        /// <summary>
        /// Fetches the game ranking panel filtered by company, the first three hierarchy levels and
        /// the date range. The image path is passed along so the procedure has it when it returns
        /// rows.
        /// </summary>
        public List<PainelRankingGameDTO> SelectPainelRankingGame(int IdEmpresa, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // caminhoImagem is not validated; a null string is passed on as a null parameter
            // value.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            return Geral.ToList<PainelRankingGameDTO>(ExecuteDataTable("SelectPainelRankingGame", ListaParametros));
        }

        /// <summary>
        /// Returns form panel data for one functionality type within the chosen hierarchy units and
        /// date range.
        /// </summary>
        public List<PainelFormularioDTO> SelectPainelFormulario(int IdEmpresa, int IdTipoFuncionalidade, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // IdTipoFuncionalidade is the extra discriminator that sets this panel apart from the
            // activity and ranking panels; it is sent as a plain int.
            ListaParametros.Add(new SqlParameter("@IdTipoFuncionalidade", IdTipoFuncionalidade));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));


            // The result table is mapped into PainelFormularioDTO objects through Geral.ToList.
            return Geral.ToList<PainelFormularioDTO>(ExecuteDataTable("SelectPainelFormulario", ListaParametros));
        }

        /// <summary>
        /// Método utilizado para retornar as configurações do DashBoard da empresa
        /// </summary>
        public string SelectDashBoard(int idEmpresa, int idUsuario)
        {
            // Only company and user are sent, so the configuration returned depends on that pair
            // alone.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));


            // ExecuteScalar yields one value, which is turned into a string with ToString before
            // being returned to the caller.
            return ExecuteScalar("SelectDashBoard", ListaParametros).ToString();
        }

        /// <summary>
        /// Reads the panel page setting for a company through the SelectPainel procedure; the
        /// method name and the procedure name differ, so search for SelectPainel when tracing it in
        /// the database.
        /// </summary>
        public string SelectPaginaPainel(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // As with SelectDashBoard, the single scalar value is converted to a string before
            // being returned.
            return ExecuteScalar("SelectPainel", ListaParametros).ToString();
        }

        /// <summary>
        /// Chooses between a per-user and a per-team procedure using the tipo argument, with the
        /// same company and user parameters in both cases.
        /// </summary>
        public List<IndicadoresDashBoardDTO> SelectIndicadoresDashBoard(int idEmpresa, int idUsuario, string tipo)  //Tipo = "Equipe" or "Usuario
        {
            DataTable dt = new DataTable();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            // The comparison is exact and case-sensitive, so for example "usuario" or "EQUIPE"
            // matches neither branch.
            if (tipo == "Usuario")
            {
                dt = ExecuteDataTable("SelectIndicadoresDashBoard", ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                dt = ExecuteDataTable("SelectIndicadoresDashBoardEquipe", ListaParametros);
            }
            // When tipo matches neither branch, no procedure runs and the empty DataTable created
            // at the top is what gets mapped.
            return Geral.ToList<IndicadoresDashBoardDTO>(dt);
        }

        /// <summary>
        /// Same branching as SelectIndicadoresDashBoard, but it calls the home-client procedures
        /// and maps rows into IndicadoresClienteDashBoardDTO.
        /// </summary>
        public List<IndicadoresClienteDashBoardDTO> SelectIndicadoresHomeCliente(int idEmpresa, int idUsuario, string tipo)  //Tipo = "Equipe" or "Usuario
        {
            DataTable dt = new DataTable();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            if (tipo == "Usuario")
            {
                dt = ExecuteDataTable("SelectIndicadoresHomeClientes", ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                dt = ExecuteDataTable("SelectIndicadoresHomeClientesEquipe", ListaParametros);
            }
            // An unrecognised tipo again leaves dt as the empty table built at the start, so no
            // database call happens.
            return Geral.ToList<IndicadoresClienteDashBoardDTO>(dt);
        }

        /// <summary>
        /// Selects the home goal-versus-actual ranking for one user or that user's team, according
        /// to tipo.
        /// </summary>
        public List<RankMetaRealDTO> SelectRankMetaRealHome(int idEmpresa, int idUsuario, string tipo)  //Tipo = "Equipe" or "Usuario
        {
            DataTable dt = new DataTable();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            if (tipo == "Usuario")
            {
                dt = ExecuteDataTable("SelectRankMetaRealHome", ListaParametros);
            }
            else if (tipo == "Equipe")
            {
                dt = ExecuteDataTable("SelectRankMetaRealHomeEquipe", ListaParametros);
            }
            // The result depends entirely on which procedure ran; with an unmatched tipo only the
            // initial empty DataTable is converted.
            return Geral.ToList<RankMetaRealDTO>(dt);
        }



        /// <summary>
        /// Runs the analytic survey report and wraps its single result table in a DataSet rather
        /// than mapping it to DTOs.
        /// </summary>
        public DataSet SelectRelatorioPesquisaAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            // @IdCargo is added first, unlike in the other methods. Parameters are matched by
            // name, so this ordering has no effect on the call.
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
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

            // The procedure's result is kept as a raw DataTable, so columns reach the caller
            // untyped and exactly as the procedure names them.
            DataTable dt = ExecuteDataTable("SelectRelatorioPesquisaAnalitico", ListaParametros);
            // The DataSet name "table" is what DataSet uses as the root element name if the set is
            // written out as XML.
            DataSet ds = new DataSet("table");

            // Adding the table makes it part of this DataSet; a DataTable can belong to only one
            // DataSet at a time.
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Cooperative-tasting variant of the analytic survey report, narrowed to company, user,
        /// three hierarchy levels, promoters and dates.
        /// </summary>
        public DataSet SelectRelatorioPesquisaDegustadoraCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // The procedure name ends in CoopDegustadora, while the method name puts Degustadora
            // before Coop; searches should use the procedure name exactly as written here.
            DataTable dt = ExecuteDataTable("SelectRelatorioPesquisaAnaliticoCoopDegustadora", ListaParametros);
            DataSet ds = new DataSet("table");

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Takes the same parameters as the tasting variant and differs only in the procedure it
        /// calls and the report it yields.
        /// </summary>
        public DataSet SelectRelatorioPesquisaRepositorCoopAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // This method is named for repositor, but it calls the procedure ending in
            // CoopPromotor; keep that pairing in mind when tracing it to the database.
            DataTable dt = ExecuteDataTable("SelectRelatorioPesquisaAnaliticoCoopPromotor", ListaParametros);
            DataSet ds = new DataSet("table");

            ds.Tables.Add(dt);

            // The caller receives a one-table DataSet named "table" whose only table is the
            // procedure result.
            return ds;
        }
    }
}
