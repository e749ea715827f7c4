/*
 * Builds the report queries for the repository's reports on goals (metas), adherence,
 * effectiveness, leads and the dashboard. Each public method first replaces the inherited
 * ListaParametros list with new SqlParameters built from its arguments. It then runs one named
 * database query through ExecuteDataTable. The rows come back either mapped to a DTO list with
 * ToList<T>() or wrapped as the only table of a DataSet named "table". Integer-array filters
 * become one parameter each through Geral.ConvertIntArrayToString.
 * SelectPerformanceHierarquiaEmpresa also reshapes its flat rows into one DTO per user, each with
 * a nested indicator list, through PreencherUsuarioHierarquiaDTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.Base;
using ZenraVel.Funcoes;
using QualeMex;
using BelreVik.Base;
using QualeMex.Base;
using System.Net.Mail;
using Newtonsoft.Json;
using WellaNix.Global;
using QualeMex.Relatorios;
using QualeMex.Global;
using System.Net.Http;
using System.Net.Http.Headers;
using RestSharp;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Runs SelectAgendaGeralConsolidado with the company, the user, the date range and eleven
        /// optional hierarchy and customer filters. The result is a single-table DataSet whose
        /// table is renamed to "Consolidado".
        /// </summary>
        public DataSet SelectAgendaGeralConsolidado(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdRede, int[] IdBandeira, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is shared instance state, so each method replaces it with a new list
            // before adding parameters. Without this, parameters left over from an earlier report
            // call would be sent again with this one.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // A null array and a zero-length array both become a null parameter value, so an empty
            // selection is sent the same way as no selection. Only a non-empty array is passed to
            // Geral.ConvertIntArrayToString. For example, new int[0] and null give the same
            // parameter, while { 3, 7 } is converted.
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdDiretor", IdDiretor == null || IdDiretor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", IdGerenteRegional == null || IdGerenteRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", IdGerenteFilial == null || IdGerenteFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", IdSupervisor == null || IdSupervisor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null || IdRede.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null || IdBandeira.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null || IdCliente.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdCliente)));
            // The two dates are sent unchanged. Nothing here checks that DataInicio is on or
            // before DataTermino.
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectAgendaGeralConsolidado", ListaParametros);
            // The collection initializer adds dt to the new DataSet's Tables. The set therefore
            // holds exactly this one table, at index 0, which the next line relies on.
            DataSet ds = new DataSet("table") { Tables = { dt, } };
            // Renaming index 0 gives the single table a fixed name that callers can look it up by,
            // whatever name ExecuteDataTable gave it.
            ds.Tables[0].TableName = "Consolidado";
            return ds;
        }

        /// <summary>
        /// Filters by user only. The rows are mapped straight to CalculoMetaSinteticoDTO, so an
        /// empty result gives an empty list.
        /// </summary>
        public List<CalculoMetaSinteticoDTO> SelectCalculoMetaSintetico(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return ExecuteDataTable("SelectCalculoMetaSintetico", ListaParametros).ToList<CalculoMetaSinteticoDTO>();
        }

        /// <summary>
        /// Typed counterpart of ExtrairAderenciaPesquisasReal. It sends the same five parameters to
        /// the same query but returns the rows mapped to RelatorioAderenciaPesquisaRealizadoDTO
        /// instead of a DataSet.
        /// </summary>
        public List<RelatorioAderenciaPesquisaRealizadoDTO> SelectAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return ExecuteDataTable("SelectAderenciaPesquisasReal", ListaParametros).ToList<RelatorioAderenciaPesquisaRealizadoDTO>();
        }

        /// <summary>
        /// Runs the same SelectAderenciaPesquisasReal query with the same parameters as the method
        /// above. The untyped table is kept and returned in a DataSet with its table named
        /// "Efetividade Geral".
        /// </summary>
        public DataSet ExtrairAderenciaPesquisasReal(int IdEmpresa, int IdUsuario, int[] IdFilial, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectAderenciaPesquisasReal", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dt, } };
            ds.Tables[0].TableName = "Efetividade Geral";
            return ds;
        }

        /// <summary>
        /// Unlike the other filters in this file, IdFilial and IdPromotor are checked only for null
        /// here. A zero-length array is therefore passed to Geral.ConvertIntArrayToString rather
        /// than becoming null. The IdUsuario argument is not added to the parameter list, and the
        /// result table is named "Total".
        /// </summary>
        public DataSet SelectApontamentosPontoEletronico(int IdEmpresa, int IdUsuario, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectApontamentosPontoEletronico", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dt, } };
            ds.Tables[0].TableName = "Total";
            return ds;
        }

        /// <summary>
        /// Loads flat performance rows for the company, the user and one reference date. It then
        /// hands them to PreencherUsuarioHierarquiaDTO, which nests them per user, so the caller
        /// gets grouped DTOs rather than raw rows.
        /// </summary>
        public List<RelatorioDetalhePesquisaDTO> SelectPerformanceHierarquiaEmpresa(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            List<RelatorioDetalhePesquisaDTO> relatorioDetalhePesquisa = ExecuteDataTable("SelectPerformanceHierarquiaEmpresa", ListaParametros).ToList<RelatorioDetalhePesquisaDTO>();
            return PreencherUsuarioHierarquiaDTO(relatorioDetalhePesquisa);
        }

        /// <summary>
        /// Turns flat rows, in which each row carries both user header fields and one indicator,
        /// into one DTO per distinct header. Each DTO holds that user's indicators as a child list.
        /// Both loops rescan the whole input, so the work grows with rows times headers. An empty
        /// input gives an empty list, and a null input throws from Select.
        /// </summary>
        public List<RelatorioDetalhePesquisaDTO> PreencherUsuarioHierarquiaDTO(List<RelatorioDetalhePesquisaDTO> relatorioDetalhePesquisa)
        {
            List<RelatorioDetalhePesquisaDTO> rdp = new List<RelatorioDetalhePesquisaDTO>();
            // Distinct on the anonymous type compares all eight projected fields by value. Two
            // rows for user 5 with equal header values collapse to one DTO. If those rows differ
            // in, say, Performance, user 5 gets two DTOs, and each receives all of user 5's
            // indicators, because the inner filter matches on IdUsuario alone.
            foreach (var item in relatorioDetalhePesquisa.Select(s => new { s.IdUsuario, s.Nome, s.Data, s.Imagem, s.Cor, s.Performance, s.CheckInPendente, s.IdTipoCargo, }).Distinct())
            {
                RelatorioDetalhePesquisaDTO DTO = new RelatorioDetalhePesquisaDTO();
                List<RelatorioDetalhePesquisaIndicadorDTO> lRDPI = new List<RelatorioDetalhePesquisaIndicadorDTO>();
                DTO.Imagem = item.Imagem;
                DTO.IdUsuario = item.IdUsuario;
                DTO.Nome = item.Nome;
                DTO.Data = item.Data;
                DTO.Cor = item.Cor;
                DTO.Performance = item.Performance;
                DTO.CheckInPendente = item.CheckInPendente;
                DTO.IdTipoCargo = item.IdTipoCargo;
                // Collects every row of this user, whatever its header values, sorted by Ordem.
                // Rows (user 5, Ordem 2, "B") and (user 5, Ordem 1, "A") yield indicators "A" then
                // "B". OrderBy is stable, so rows with equal Ordem keep their input order.
                foreach (var o in relatorioDetalhePesquisa.Where(w => w.IdUsuario == item.IdUsuario).OrderBy(o => o.Ordem))
                {
                    RelatorioDetalhePesquisaIndicadorDTO RDPI = new RelatorioDetalhePesquisaIndicadorDTO();
                    RDPI.IdUsuario = o.IdUsuario;
                    RDPI.Valor = o.Valor;
                    RDPI.Indicador = o.Indicador;
                    lRDPI.Add(RDPI);
                }
                // ToList() copies lRDPI, so the DTO holds its own list instance rather than the
                // local one.
                DTO.ListaRelatorioDetalhePesquisaIndicadorDTO = lRDPI.ToList();
                rdp.Add(DTO);
            }
            return rdp;
        }

        /// <summary>
        /// Returns the first mapped row, or null when the query finds none; any further rows are
        /// ignored. Callers must handle a null result.
        /// </summary>
        public CheckFuncionalidadeClienteDTO SelectCheckFuncionalidadePorId(int IdEmpresa, int IdCheckFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCheckFuncionalidade", IdCheckFuncionalidade));
            return ExecuteDataTable("SelectCheckFuncionalidadePorId", ListaParametros).ToList<CheckFuncionalidadeClienteDTO>().FirstOrDefault();

        }

        public DataSet SelectRelatorioLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca, int[] IdTipoFaseLead, int[] IdTipoOrigemLead, int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead, DateTime DataInicio, DateTime DataTermino)
        {
            // A null or empty search text is normalised to an empty string, so @CampoBusca always
            // carries a string value and never a null.
            if(string.IsNullOrEmpty(CampoBusca))
            {
                CampoBusca = "";
            }
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            // In this method the array filters are checked only for null. An empty array still
            // goes through Geral.ConvertIntArrayToString instead of becoming a null parameter as
            // in the agenda and price reports.
            ListaParametros.Add(new SqlParameter("@IdTipoFaseLead", IdTipoFaseLead == null ? null : Geral.ConvertIntArrayToString(IdTipoFaseLead)));
            ListaParametros.Add(new SqlParameter("@IdTipoOrigemLead", IdTipoOrigemLead == null ? null : Geral.ConvertIntArrayToString(IdTipoOrigemLead)));
            ListaParametros.Add(new SqlParameter("@IdResponsavel", IdResponsavel == null ? null : Geral.ConvertIntArrayToString(IdResponsavel)));
            ListaParametros.Add(new SqlParameter("@IdTipoOpcaoLead", IdTipoOpcaoLead == null ? null : Geral.ConvertIntArrayToString(IdTipoOpcaoLead)));
            ListaParametros.Add(new SqlParameter("@IdTipoProdutoLead", IdTipoProdutoLead == null ? null : Geral.ConvertIntArrayToString(IdTipoProdutoLead)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioLead", ListaParametros);
            // Unlike most DataSet results in this file, the table is not renamed, so it keeps the
            // name ExecuteDataTable gave it.
            return new DataSet("table") { Tables = { dt, } };
        }

        /// <summary>
        /// Returns the meta rows of one user for a single reference date, mapped to
        /// MetaApuracaoDTO.
        /// </summary>
        public List<MetaApuracaoDTO> SelectMetaApuracao(int IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataReferencia", DataReferencia));
            return ExecuteDataTable("SelectMetaApuracao", ListaParametros).ToList<MetaApuracaoDTO>();
        }

        /// <summary>
        /// Takes only the user id and maps every returned row to SelectMetaClientesDTO.
        /// </summary>
        public List<SelectMetaClientesDTO> SelectMetaClientes(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return ExecuteDataTable("SelectMetaClientes", ListaParametros).ToList<SelectMetaClientesDTO>();
        }

        /// <summary>
        /// Sends the company, the user, four optional hierarchy filters and the date range, with
        /// null or empty arrays sent as null. The table keeps the name ExecuteDataTable gave it.
        /// </summary>
        public DataSet SelectRelatorioPesquisaPreco(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioPesquisaPreco", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        /// <summary>
        /// Takes the same parameters as SelectRelatorioPesquisaPreco but runs the separate
        /// SelectRelatorioPesquisaPrecoExportar query. The returned table is likewise left
        /// unrenamed.
        /// </summary>
        public DataSet SelectRelatorioPesquisaPrecoExportar(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioPesquisaPrecoExportar", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        /// <summary>
        /// Takes the same filter set as the price reports, with null or empty arrays sent as null.
        /// The single table is named "Efetividade Pesquisa", which separates it from the check-in
        /// version below.
        /// </summary>
        public DataSet SelectRelatorioConsolidadoEfetividade(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioConsolidadoEfetividade", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dt } };
            ds.Tables[0].TableName = "Efetividade Pesquisa";
            return ds;
        }

        /// <summary>
        /// Matches SelectRelatorioConsolidadoEfetividade parameter for parameter but runs the
        /// check-in query and names its table "Efetividade Checkin".
        /// </summary>
        public DataSet SelectRelatorioConsolidadoEfetividadeCheckIn(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", IdDiretoria == null || IdDiretoria.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            DataTable dt = ExecuteDataTable("SelectRelatorioConsolidadoEfetividadeCheckIn", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dt } };
            ds.Tables[0].TableName = "Efetividade Checkin";
            return ds;
        }

        /// <summary>
        /// The four role flags are sent as separate boolean parameters, so any combination,
        /// including none or all, reaches the query. The single result table is renamed
        /// "DashBoard".
        /// </summary>
        public DataSet SelectDashBoardSydezoApp(int IdUsuario, int IdEmpresa, bool Promotor, bool Vendedor, bool Gerente, bool Diretor)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Promotor", Promotor));
            ListaParametros.Add(new SqlParameter("@Vendedor", Vendedor));
            ListaParametros.Add(new SqlParameter("@Gerente", Gerente));
            ListaParametros.Add(new SqlParameter("@Diretor", Diretor));
            DataTable dt = ExecuteDataTable("SelectDashBoardSydezoApp", ListaParametros);
            DataSet ds = new DataSet("table") { Tables = { dt, } };
            ds.Tables[0].TableName = "DashBoard";
            return ds;
        }
    }
}
