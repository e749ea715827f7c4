/*
 * Runs named database queries for report screens and hands back their rows as typed DTO lists, as
 * a single DTO, or wrapped in a DataSet. Every method follows the same path: it replaces the
 * shared ListaParametros field with a fresh list, adds one SqlParameter per filter, calls
 * ExecuteDataTable with a command name, and then either maps the DataTable through Geral.ToList or
 * puts it in a DataSet. Because ListaParametros is instance state that each call overwrites, each
 * method must build its full parameter list right before its own ExecuteDataTable call.
 * SelectAvaliacaoImovelContadores is the only method that does more than map rows: it folds
 * per-status count rows into one counters DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ZenraVel.Funcoes;
using BelreVik.Base;
using WellaNix.Base;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        /// <summary>
        /// Returns the filtered process listing for the period; Status and caminhoImagem go to the
        /// query unchanged, so any path handling happens in the query.
        /// </summary>
        public List<QualeMex.Avaliacoes.ProcessoListagemDTO> SelectProcessoListagem(int IdEmpresa, int IdUsuarioLogado, 
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, 
            int Status, string caminhoImagem)
        {
            // A new list is needed so parameters from an earlier call on this instance are not
            // sent again with this query.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // Each id array is flattened into one string by Geral.ConvertIntArrayToString; a null
            // array becomes a null parameter value instead of being converted.
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            // The command name and the parameter names must match what the database command
            // expects, because values are bound by name.
            var dt = ExecuteDataTable("SelectProcessoListagem", ListaParametros);
            // Geral.ToList maps each row of the table to a DTO, and ToList then builds the List
            // that the return type requires.
            return Geral.ToList<QualeMex.Avaliacoes.ProcessoListagemDTO>(dt).ToList();
        }

        /// <summary>
        /// Loads the photo rows for one process; caminhoImagemFuncionalidade is passed through to
        /// the query as it is.
        /// </summary>
        public List<QualeMex.Avaliacoes.ProcessoImagemDTO> SelectFotosProcesso(int idProcesso, string caminhoImagemFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdProcesso", idProcesso));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));
            var dt = ExecuteDataTable("SelectFotosProcesso", ListaParametros);
            return Geral.ToList<QualeMex.Avaliacoes.ProcessoImagemDTO>(dt);
        }

        /// <summary>
        /// Same pattern as SelectFotosProcesso, keyed by IdAvaliacaoImovel instead of a process id.
        /// </summary>
        public List<QualeMex.AvaliacaoImovels.AvaliacaoImovelImagemDTO> SelectFotosAvaliacaoImovel(int IdAvaliacaoImovel, string caminhoImagemFuncionalidade)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacaoImovel", IdAvaliacaoImovel));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemFuncionalidade", caminhoImagemFuncionalidade));
            var dt = ExecuteDataTable("SelectFotosAvaliacaoImovel", ListaParametros);
            return Geral.ToList<QualeMex.AvaliacaoImovels.AvaliacaoImovelImagemDTO>(dt);
        }

        /// <summary>
        /// Unlike the list methods, this one expects a single summary row of checklist answer
        /// counts for the filters.
        /// </summary>
        public QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO SelectContadoresRespostaAvaliacaoCheckList(int IdEmpresa,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            var dt = ExecuteDataTable("SelectContadoresRespostaAvaliacaoCheckList", ListaParametros);
            // FirstOrDefault keeps only the first mapped row; when the query returns no rows the
            // method returns null, so callers must check before reading counters.
            return Geral.ToList<QualeMex.Avaliacoes.ContadoresRespostaAvaliacaoCheckListDTO>(dt).FirstOrDefault();
        }

        /// <summary>
        /// Returns one DTO per checklist answer row matching the filters, with Status passed as an
        /// extra filter value.
        /// </summary>
        public List<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO> SelectRespostaAvaliacaoCheckList(int IdEmpresa,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            var dt = ExecuteDataTable("SelectRespostaAvaliacaoCheckList", ListaParametros);
            return Geral.ToList<QualeMex.Avaliacoes.RespostaAvaliacaoCheckListDTO>(dt);
        }

        /// <summary>
        /// Builds the client agenda report as a DataSet holding one table, filtered only by
        /// company, date range and optional user ids.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoAgendaCliente(int IdEmpresa, DateTime DataInicio, DateTime DataTermino, int[] IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            var dtAgendaCliente = ExecuteDataTable("SelectRelatorioAgendaClienteFendaren", ListaParametros);
            // The collection initializer adds the returned table to the new DataSet named "table";
            // a DataTable that already belongs to another DataSet cannot be added, so the table
            // from ExecuteDataTable must be free-standing. The table keeps whatever name it
            // already had.
            var dsAvaliacao = new DataSet("table") { Tables = { dtAgendaCliente } };
            return dsAvaliacao;
        }

        /// <summary>
        /// Despite the method name, the table comes from the command named below; the local
        /// variable name is also reused from the agenda report.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoPesquisaSatisfacao(int IdEmpresa, int IdUsuarioLogado, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // Only company, logged-in user and dates are sent, so there are no id-array filters in
            // this report.
            var dtAgendaCliente = ExecuteDataTable("SelectRelatorioAnaliticoSolicitacaoExternaIxrano", ListaParametros);
            var dsAvaliacao = new DataSet("table") { Tables = { dtAgendaCliente } };
            return dsAvaliacao;
        }

        /// <summary>
        /// Accepts the widest set of filters in this class: each of the eleven id arrays is
        /// optional and sent as null when not given.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoEstoqueLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, int[] IdBandeira, int[] IdRede, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria))));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor))));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional))));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial))));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor))));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdBandeira", (IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira))));
            ListaParametros.Add(new SqlParameter("@IdRede", (IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // One DataTable comes back and becomes the only table in the DataSet.
            var dtAgendaCliente = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemEstoque", ListaParametros);
            var dsAvaliacao = new DataSet("table") { Tables = { dtAgendaCliente } };
            // Renaming Tables[0] gives the report a fixed table name, whatever name
            // ExecuteDataTable gave the table.
            dsAvaliacao.Tables[0].TableName = "PesquisaAnaliticoProdutoEstoque";
            return dsAvaliacao;
        }

        /// <summary>
        /// Same as the stock report but without the banner and network filters, and it runs a
        /// different command.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoPontoExtraLitoral(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdDiretoria", (IdDiretoria == null ? null : Geral.ConvertIntArrayToString(IdDiretoria))));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@IdDiretor", (IdDiretor == null ? null : Geral.ConvertIntArrayToString(IdDiretor))));
            ListaParametros.Add(new SqlParameter("@IdGerenteRegional", (IdGerenteRegional == null ? null : Geral.ConvertIntArrayToString(IdGerenteRegional))));
            ListaParametros.Add(new SqlParameter("@IdGerenteFilial", (IdGerenteFilial == null ? null : Geral.ConvertIntArrayToString(IdGerenteFilial))));
            ListaParametros.Add(new SqlParameter("@IdSupervisor", (IdSupervisor == null ? null : Geral.ConvertIntArrayToString(IdSupervisor))));
            ListaParametros.Add(new SqlParameter("@IdPromotor", (IdPromotor == null ? null : Geral.ConvertIntArrayToString(IdPromotor))));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The result is wrapped and renamed the same way as in
            // SelectRelatorioAnaliticoEstoqueLitoral.
            var dtAgendaCliente = ExecuteDataTable("SelectAvaliacaoPesquisaQuestionarioItemQuestionarioPontoExtraLitoral", ListaParametros);
            var dsAvaliacao = new DataSet("table") { Tables = { dtAgendaCliente } };
            dsAvaliacao.Tables[0].TableName = "PesquisaAnaliticoPontoExtraLitoral";
            return dsAvaliacao;
        }

        /// <summary>
        /// Builds the moved-boxes report from region, branch, role and date filters for the
        /// logged-in user.
        /// </summary>
        public DataSet SelectRelatorioAnaliticoCaixaMovimentada(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            // The single result table is renamed to PesquisaAnaliticoCaixaMovimentada before the
            // DataSet is returned.
            var dt = ExecuteDataTable("SelectRelatorioAnaliticoProjetoLitoralCaixaMovimentada", ListaParametros);
            var ds = new DataSet("table") { Tables = { dt } };
            ds.Tables[0].TableName = "PesquisaAnaliticoCaixaMovimentada";
            return ds;
        }

        /// <summary>
        /// Turns the rows of per-status counts into a single counters DTO for the given filters.
        /// </summary>
        public QualeMex.AvaliacaoImovels.AvaliacaoImovelContadoresDTO SelectAvaliacaoImovelContadores(int IdEmpresa, int IdUsuarioLogado, 
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, 
            int[] IdCargo, int[] IdUsuario)
        {
            // The DTO is created before the query so that counters with no matching status row
            // keep whatever value a new DTO starts with.
            var dto = new QualeMex.AvaliacaoImovels.AvaliacaoImovelContadoresDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            var dt = ExecuteDataTable("SelectAvaliacaoImovelContadores", ListaParametros);
            // Each row pairs an IdStatusAvaliacaoImovel with a Qtde count.
            var itens = Geral.ToList<QualeMex.AvaliacaoImovels.AvaliacaoImovelContadoresRetornoDTO>(dt);
            // A row with status 0 supplies Total and must be present: if it is missing,
            // FirstOrDefault returns null and reading Qtde throws a NullReferenceException.
            // Example: rows (0, 12), (10900, 5) and (10902, 7) give Total 12, Agendada 5 and
            // Finalizada 7, while PendenteAssinatura is left as it was.
            dto.Total = Convert.ToInt32(itens.Where(w => w.IdStatusAvaliacaoImovel == 0).FirstOrDefault().Qtde);
            // Each status code is checked with Any first, so an absent code leaves its counter
            // untouched instead of throwing; if a code appears more than once, only the first
            // row's count is used.
            if (itens.Where(w => w.IdStatusAvaliacaoImovel == 10901).Any())
            {
                dto.PendenteAssinatura = Convert.ToInt32(itens.Where(w => w.IdStatusAvaliacaoImovel == 10901).FirstOrDefault().Qtde);
            }
            if (itens.Where(w => w.IdStatusAvaliacaoImovel == 10900).Any())
            {
                dto.Agendada = Convert.ToInt32(itens.Where(w => w.IdStatusAvaliacaoImovel == 10900).FirstOrDefault().Qtde);
            }
            if (itens.Where(w => w.IdStatusAvaliacaoImovel == 10902).Any())
            {
                dto.Finalizada = Convert.ToInt32(itens.Where(w => w.IdStatusAvaliacaoImovel == 10902).FirstOrDefault().Qtde);
            }
            // The returned DTO is always non-null, but only Total is sure to come from the query.
            return dto;
        }

        /// <summary>
        /// Mirrors SelectProcessoListagem with the same filters, Status and image path, but it runs
        /// the property evaluation listing command and maps to its own DTO.
        /// </summary>
        public List<QualeMex.AvaliacaoImovels.AvaliacaoImovelListagemDTO> SelectAvaliacaoImovelListagem(int IdEmpresa, int IdUsuarioLogado,
            int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario,
            int Status, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", (IdRegional == null ? null : Geral.ConvertIntArrayToString(IdRegional))));
            ListaParametros.Add(new SqlParameter("@IdFilial", (IdFilial == null ? null : Geral.ConvertIntArrayToString(IdFilial))));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", (IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo))));
            ListaParametros.Add(new SqlParameter("@IdUsuario", (IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario))));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            var dt = ExecuteDataTable("SelectAvaliacaoImovelListagem", ListaParametros);
            // Rows are mapped the same way as in SelectProcessoListagem: Geral.ToList makes one
            // DTO per row, and ToList returns them as a List.
            return Geral.ToList<QualeMex.AvaliacaoImovels.AvaliacaoImovelListagemDTO>(dt).ToList();
        }

    }
}
