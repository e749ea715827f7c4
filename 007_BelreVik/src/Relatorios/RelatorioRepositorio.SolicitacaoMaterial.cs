/*
 * Runs report queries against named stored procedures for the partial RelatorioRepositorio class.
 * It returns their rows either as typed DTO lists or as a DataTable wrapped in a DataSet. Every
 * method follows the same order: replace the shared ListaParametros field with a new list, add the
 * scalar filters, turn each optional int[] filter into a string through
 * Geral.ConvertIntArrayToString, run ExecuteDataTable, then map or wrap the result. Two methods
 * post-process the rows: SelectUsuarioClienteAgendaEfetividade nests flat rows per user through
 * PreencherUsuarioClienteAgendaEfetividadeDTO, and SelectPainelPonto fills an address for each
 * row. The material request reports come in list, item list and DataSet forms that share one
 * parameter set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Relatorios;
using QualeMex.SolicitacaoMaterials;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Returns the rows of SelectUsuarioDashBoardSydezoApp for one user within one company,
        /// mapped by Geral.ToList into DashSydezoUsuarioDTO objects; both IDs go to the procedure
        /// unchanged.
        /// </summary>
        public List<DashSydezoUsuarioDTO> SelectUsuarioDashBoardSydezoApp(int IdUsuario, int IdEmpresa)
        {
            // ListaParametros is a field on the repository, not a local, so each method starts by
            // replacing it with a new list; without this, parameters left from the previous call
            // would be sent along with this one.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<DashSydezoUsuarioDTO>(ExecuteDataTable("SelectUsuarioDashBoardSydezoApp", ListaParametros));
        }

        /// <summary>
        /// Same pattern as the dashboard query: the company and user IDs are passed as is and the
        /// result table is mapped straight into TotalPremiacaoSydezoDTO items, with no further
        /// processing.
        /// </summary>
        public List<TotalPremiacaoSydezoDTO> SelectTotalPremiacaoSydezo(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<TotalPremiacaoSydezoDTO>(ExecuteDataTable("SelectTotalPremiacaoSydezo", ListaParametros));
        }

        /// <summary>
        /// The procedure returns one flat row per user and agenda entry. The rows are first mapped
        /// to the header DTO type and then regrouped, so the caller gets one header per user with
        /// its detail list rather than the raw rows.
        /// </summary>
        public List<RelatorioUsuarioClienteAgendaEfetividadeDTO> SelectUsuarioClienteAgendaEfetividade(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var usuarioClienteAgendaEfetividade = Geral.ToList<RelatorioUsuarioClienteAgendaEfetividadeDTO>(ExecuteDataTable("SelectUsuarioClienteAgendaEfetividade", ListaParametros));
            return PreencherUsuarioClienteAgendaEfetividadeDTO(usuarioClienteAgendaEfetividade);
        }

        /// <summary>
        /// Returns SelectAprovarAgendaJustificativa rows for the company, user and date range
        /// exactly as mapped; unlike the effectiveness report, no grouping is applied afterwards.
        /// </summary>
        public List<RelatorioAprovarJustificativaDTO> SelectAprovarAgendaJustificativa(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return Geral.ToList<RelatorioAprovarJustificativaDTO>(ExecuteDataTable("SelectAprovarAgendaJustificativa", ListaParametros));
        }

        /// <summary>
        /// Builds the nested shape from flat rows: the header fields Imagem, IdUsuario, Usuario and
        /// QtdeAgenda become one entry, and every row of that user becomes a detail carrying
        /// client, agenda and reference date. Example: five input rows, three for user 7 and two
        /// for user 9, each user's header fields identical, give two headers with three and two
        /// details. An empty input gives an empty list; a null input throws when Select is called
        /// on it.
        /// </summary>
        public List<RelatorioUsuarioClienteAgendaEfetividadeDTO> PreencherUsuarioClienteAgendaEfetividadeDTO(List<RelatorioUsuarioClienteAgendaEfetividadeDTO> usuarioClienteAgendaEfetividade)
        {
            var combos = new List<RelatorioUsuarioClienteAgendaEfetividadeDTO>();

            // The anonymous type compares by value on all four fields, so Distinct merges rows
            // only when all four match; rows of one user that differ in, say, QtdeAgenda yield
            // separate header entries.
            foreach (var item in usuarioClienteAgendaEfetividade.Select(s => new { s.Imagem, s.IdUsuario, s.Usuario, s.QtdeAgenda }).Distinct())
            {
                var combo = new RelatorioUsuarioClienteAgendaEfetividadeDTO();
                var rel = new List<RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO>();
                combo.Imagem = item.Imagem;
                combo.IdUsuario = item.IdUsuario;
                combo.Usuario = item.Usuario;
                combo.QtdeAgenda = item.QtdeAgenda;
                // Details are matched on IdUsuario alone, so each header built for a user receives
                // all of that user's rows, whatever its other three fields hold; the whole input
                // list is rescanned for every header.
                foreach (var x in usuarioClienteAgendaEfetividade.Where(w =>
                        w.IdUsuario == item.IdUsuario))
                {
                    var combodetalhe = new RelatorioUsuarioClienteAgendaEfetividadeDetalheDTO();

                    combodetalhe.IdUsuario = x.IdUsuario;
                    combodetalhe.IdCliente = x.IdCliente;
                    combodetalhe.Cliente = x.Cliente;
                    combodetalhe.IdAgenda = x.IdAgenda;
                    combodetalhe.DataReferencia = x.DataReferencia;
                    rel.Add(combodetalhe);
                }

                // ToList hands the header a new list holding the same detail objects that were
                // collected in rel.
                combo.ListaUsuarioClienteAgendaEfetividadeDetalheDTO = rel.ToList();
                combos.Add(combo);
            }

            return combos;
        }

        /// <summary>
        /// Wraps the procedure result in a DataSet named "table" instead of mapping it, so callers
        /// get the columns exactly as the procedure returns them; each int[] filter may be null.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoAlbumFotos(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array gives a parameter whose Value is null, which ADO.NET does not send as
            // SQL NULL, so the procedure falls back to that parameter's default; a non-null array
            // is sent as the string built by Geral.ConvertIntArrayToString.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectRelatorioAnaliticoAlbumFotos", ListaParametros);
            // The collection initializer adds dt to the new DataSet's Tables, so the result holds
            // exactly one table, at index 0.
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }


        /// <summary>
        /// Same as the analytic photo album report, with an extra IdCargo filter that is converted
        /// to a string or left null in the same way, and a different procedure.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectRelatorioAnaliticoInventarioAlbumFotosSelsara", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }        

        /// <summary>
        /// Builds the identical parameter set to the inventory album report; only the procedure
        /// name differs, so the two need to be changed together when the filters change.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }        

        /// <summary>
        /// Sends company, user, regional and branch filters plus the date range, and returns the
        /// single result table inside a DataSet named "table".
        /// </summary>
        public DataSet SelectFacilitiesRealizadoSuperior(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectFacilitiesRealizadoSuperior", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }

        /// <summary>
        /// Builds the same parameter set as SelectFacilitiesRealizadoSuperior and wraps the result
        /// the same way; only the procedure called differs.
        /// </summary>
        public DataSet SelectFormularioEditavelLogEmail(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectFormularioEditavelLogEmail", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }

        /// <summary>
        /// Same parameters and DataSet wrapping as the two methods above, calling
        /// SelectRelatorioAgendaAdvisor.
        /// </summary>
        public DataSet SelectRelatorioAgendaAdvisor(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional,
            int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor,
            int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdRegional",
                IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial",
                IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectRelatorioAgendaAdvisor", ListaParametros);
            var ds = new DataSet("table") {Tables = {dt}};
            return ds;
        }

        /// <summary>
        /// Typed list form of the material request report; the item list and the two DataSet
        /// methods below send the same filters, so a change to one usually needs the others.
        /// </summary>
        public List<RelatorioSolicitacaoMaterialDTO>
            SelectRelatorioSolicitacaoMaterial(
                int IdEmpresa,
                int IdUsuario,
                int[] IdCliente,
                int[] IdUsuarios,
                DateTime DataInicio,
                DateTime DataTermino,
                int NumeroSolicitacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente",
                IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // @IdUsuarioRel carries the array of users to report on, kept apart from @IdUsuario,
            // which is the calling user; a null array leaves the procedure default in place.
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Zero means no request number filter and is sent as DBNull.Value, an explicit SQL
            // NULL. The (object) cast gives both branches of the conditional a common type, since
            // DBNull and int have none. Example: 0 sends NULL, 1532 sends 1532.
            ListaParametros.Add(new SqlParameter("@NumeroSolicitacao", NumeroSolicitacao == 0 ? DBNull.Value : (object)NumeroSolicitacao));
            return Geral.ToList<RelatorioSolicitacaoMaterialDTO>(ExecuteDataTable("SelectRelatorioSolicitacaoMaterial", ListaParametros));
        }

        /// <summary>
        /// Item-level list form of the material request report, taking the same filters as
        /// SelectRelatorioSolicitacaoMaterial and mapping into RelatorioSolicitacaoMaterialItemDTO.
        /// </summary>
        public List<RelatorioSolicitacaoMaterialItemDTO>
            SelectRelatorioSolicitacaoMaterialItemWEB(
                int IdEmpresa,
                int IdUsuario,
                int[] IdCliente,
                int[] IdUsuarios,
                DateTime DataInicio,
                DateTime DataTermino,
                int NumeroSolicitacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente",
                IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Here the request number is sent under the name @IdSolicitacaoMaterial rather than
            // @NumeroSolicitacao, so the name must match this procedure's declaration; zero still
            // becomes SQL NULL.
            ListaParametros.Add(new SqlParameter("@IdSolicitacaoMaterial", NumeroSolicitacao == 0 ? DBNull.Value : (object)NumeroSolicitacao));
            return Geral.ToList<RelatorioSolicitacaoMaterialItemDTO>(ExecuteDataTable("SelectRelatorioSolicitacaoMaterialItemWEB", ListaParametros));
        }

        /// <summary>
        /// DataSet form of the per-client material request report, with the same filters and null
        /// handling as the list method.
        /// </summary>
        public DataSet SelectRelatorioSolicitacaoMaterialExcel(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente",
                IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@NumeroSolicitacao", NumeroSolicitacao == 0 ? DBNull.Value : (object)NumeroSolicitacao));
            DataTable dt = ExecuteDataTable("SelectRelatorioSolicitacaoMaterialExcel", ListaParametros);
            var ds = new DataSet("table") {Tables = {dt}};
            // Renaming the only table replaces whatever name ExecuteDataTable gave it, so
            // consumers of the DataSet see "Por Cliente".
            ds.Tables[0].TableName = "Por Cliente";
            return ds;
        }

        /// <summary>
        /// DataSet form of the per-item report; its parameters match
        /// SelectRelatorioSolicitacaoMaterialExcel, and only the procedure and the table name
        /// differ.
        /// </summary>
        public DataSet SelectRelatorioSolicitacaoMaterialItem(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino, int NumeroSolicitacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente",
                IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@IdUsuarioRel",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@NumeroSolicitacao", NumeroSolicitacao == 0 ? DBNull.Value : (object)NumeroSolicitacao));
            DataTable dt = ExecuteDataTable("SelectRelatorioSolicitacaoMaterialItem", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            // Same renaming as in the per-client report, here to "Por Item".
            ds.Tables[0].TableName = "Por Item";
            return ds;
        }

        /// <summary>
        /// Returns point panel rows for one date, filtered by optional user and role arrays.
        /// CaminhoImagem is passed through to the procedure as a plain string parameter, and each
        /// returned row then gets its address filled in.
        /// </summary>
        public List<PainelPontoDTO> SelectPainelPonto(int IdUsuario, int IdEmpresa,
            int[] IdUsuarios,
            int[] IdCargo,
            string CaminhoImagem,
            DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdUsuarios",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCargo",
                IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            // Despite its name, dt holds the mapped list of PainelPontoDTO, not a DataTable.
            var dt = Geral.ToList<PainelPontoDTO>(ExecuteDataTable("SelectPainelPonto_V2", ListaParametros));

            // Makes one Geral.GetAdressByLatLong call per row, in sequence, so the run time of
            // this method grows with the number of rows. The result overwrites whatever Endereco
            // the mapping produced.
            foreach(var item in dt)
            {
                item.Endereco = Geral.GetAdressByLatLong(item.Latitude, item.Longitude);
            }

            return dt;
        }

        /// <summary>
        /// Map variant of the point panel: it sends an extra CaminhoImagemPDV path and maps
        /// straight into PainelPontoMapaDTO, without the per-row address lookup done in
        /// SelectPainelPonto.
        /// </summary>
        public List<PainelPontoMapaDTO> SelectPainelPontoMapa(int IdUsuario, int IdEmpresa,
            int[] IdUsuarios,
            int[] IdCargo,
            string CaminhoImagem,
            string CaminhoImagemPDV,
            DateTime Data)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdUsuarios",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@IdCargo",
                IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemPDV", CaminhoImagemPDV));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            return Geral.ToList<PainelPontoMapaDTO>(ExecuteDataTable("SelectPainelPontoMapa", ListaParametros));
        }
        
        public DataSet SelectHumorUsuario(int IdEmpresa, int[] IdUsuarios, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario",
                IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectHumorUsuario", ListaParametros);
            // As in the other DataSet methods, the single result table sits at index 0 of a
            // DataSet named "table".
            var ds = new DataSet("table") { Tables = { dt } };
            return ds;
        }
    }
}
