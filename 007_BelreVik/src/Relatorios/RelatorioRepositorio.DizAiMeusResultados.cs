/*
 * Repository reads for report screens and for a user's results pages. Each method fills the shared
 * ListaParametros field, calls a stored procedure through the inherited ExecuteDataTable, and then
 * either wraps the returned DataTable in a DataSet or maps its rows to DTO lists with
 * Geral.ToList. Multi-valued filters arrive as int arrays and are each sent as one converted
 * string, with null sent when no filter applies. The timeline methods make one extra procedure
 * call per row to attach detail lists. The history and monthly coaching methods instead rebuild a
 * header/detail tree in memory from one flat result set.
 */
using ZenraVel.Funcoes;
using System.Collections.Generic;
using QualeMex.Avaliacoes;
using System.Data;
using BelreVik.Base;
using WellaNix.Base;
using QualeMex.Relatorios;
using System;
using System.Linq;
using System.Data.SqlClient;
using QualeMex.MeusResultados;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<BaseEntidade>
    {
        #region Sintetico-Selsara
        /// <summary>
        /// Builds the Selsara synthetic coaching result. Unlike the Diz aí methods below, an empty
        /// array counts as no filter here: both null and length zero send a null value.
        /// </summary>
        public DataSet SelectCoachingSinteticoUsuarioSelsara(int IdEmpresa, int IdUsuario, int[] IdDiretoria,
            int[] IdRegional, int[] IdFilial, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is a field shared by every method of the class, so it is replaced
            // with a fresh list before each procedure call; reusing the old list would send
            // parameters left over from the previous call.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A SqlParameter whose Value is null is not sent with the call, so the procedure falls
            // back on its declared default for that filter.
            ListaParametros.Add(new SqlParameter("@IdPromotor", IdPromotor == null || IdPromotor.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial == null || IdFilial.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional == null || IdRegional.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            // This procedure takes the end date as @DataFim, while the other procedures in this
            // file take @DataTermino.
            ListaParametros.Add(new SqlParameter("@DataFim", DataTermino));

            DataTable dtSinteticoUsuarioSelsara = ExecuteDataTable("SelectCoachingSinteticoUsuarioSelsara", ListaParametros);
            // The single table is wrapped in a DataSet named "table" and renamed "Coaching", so it
            // can be found by that name rather than by whatever name ExecuteDataTable gave it.
            DataSet dsAgrupado = new DataSet("table");
            dsAgrupado.Tables.Add(dtSinteticoUsuarioSelsara);
            dsAgrupado.Tables[0].TableName = "Coaching";
            return dsAgrupado;
        }
        #endregion

        #region Diz aí

        /// <summary>
        /// Analytic Diz aí evaluation report. Every filter array is checked only for null, so an
        /// empty array is still passed to Geral.ConvertIntArrayToString and sent as whatever string
        /// that returns.
        /// </summary>
        public DataSet SelectAvaliacaoDizAiAnalitico(int IdEmpresa, int IdUsuario, int[] IdDiretoria,
            int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
            int[] IdSupervisor, int[] IdPromotor, int[] IdFormulario, DateTime DataInicio, DateTime DataTermino)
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
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario == null ? null : Geral.ConvertIntArrayToString(IdFormulario)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            // Unlike the Selsara method, the table keeps the name it came back with, so it is
            // reached by index 0 rather than by a fixed name.
            DataSet dsAgrupado = new DataSet("table");
            DataTable dtSelectAvaliacaoDizAiAnaliticoDizAi = ExecuteDataTable("SelectAvaliacaoDizAiAnalitico", ListaParametros);
            dsAgrupado.Tables.Add(dtSelectAvaliacaoDizAiAnaliticoDizAi);
            return dsAgrupado;
        }

        public List<RelatorioAvaliacaoImagemDTO> SelectGaleriaImagensDizAi(DateTime DataInicio, DateTime DataTermino, int IdUsuario, int IdEmpresa,
            int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial,
            int[] IdSupervisor, int[] IdPromotor, int[] IdBandeira, int[] IdRede, int[] IdCliente, int IdTipoIndicador, string caminhoImagem)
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
            ListaParametros.Add(new SqlParameter("@IdBandeira", IdBandeira == null ? null : Geral.ConvertIntArrayToString(IdBandeira)));
            ListaParametros.Add(new SqlParameter("@IdRede", IdRede == null ? null : Geral.ConvertIntArrayToString(IdRede)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            DataTable dtImagens = ExecuteDataTable("SelectGaleriaImagensDizAi", ListaParametros);

            return Geral.ToList<RelatorioAvaliacaoImagemDTO>(dtImagens);
        }

        #endregion
        #region Meus Resultados

        /// <summary>
        /// Returns one batch of the user's contributions; ProximoRegistro is passed straight to the
        /// procedure, which decides which rows come back.
        /// </summary>
        public List<MinhasContribuicoesDTO> SelectMinhasContribuicoes(int IdUsuario, int ProximoRegistro)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));
            DataTable dt = ExecuteDataTable("SelectMinhasContribuicoes", ListaParametros);

            return Geral.ToList<MinhasContribuicoesDTO>(dt);
        }

        /// <summary>
        /// Loads the user's timeline, then attaches details row by row. Only entries whose
        /// IdTipoFuncionalidade is 901 trigger a second procedure call, keyed by IdAvaliacao. For
        /// example, five rows of which two have 901 cost three calls in total.
        /// </summary>
        public List<MinhaLinhaTempoDTO> SelectMinhaLinhaTempo(int IdUsuario, int ProximoRegistro)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));
            DataTable dt = ExecuteDataTable("SelectMinhaLinhaTempo", ListaParametros);
            var lista = Geral.ToList<MinhaLinhaTempoDTO>(dt);
            foreach (var item in lista)
            {
                if (item.IdTipoFuncionalidade == 901)
                {
                    // The list is rebuilt inside the loop because the shared field still holds the
                    // parameters of the previous call.
                    ListaParametros = new List<SqlParameter>();
                    ListaParametros.Add(new SqlParameter("@IdAvaliacao", item.IdAvaliacao));
                    DataTable dtMinhaLinhaTempoDetalhe = ExecuteDataTable("SelectMinhaLinhaTempoDetalhe", ListaParametros);
                    item.ListaMinhaLinhaTempoDetalhe = Geral.ToList<MinhaLinhaTempoDetalheDTO>(dtMinhaLinhaTempoDetalhe);
                }
                else
                {
                    // Every other entry gets an empty list rather than null, so
                    // ListaMinhaLinhaTempoDetalhe can be iterated without a null check.
                    item.ListaMinhaLinhaTempoDetalhe = new List<MinhaLinhaTempoDetalheDTO>();
                }
            }
            return lista;
        }

        /// <summary>
        /// Same pattern as SelectMinhaLinhaTempo but with no type filter. Each subordinate row
        /// triggers a detail call keyed by that row's IdUsuario and Data, so N rows cost N+1
        /// procedure calls.
        /// </summary>
        public List<LinhaTempoSubordinadosDTO> SelectLinhaTempoSubordinados(int IdUsuario, int ProximoRegistro)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));
            DataTable dt = ExecuteDataTable("SelectLinhaTempoSubordinados", ListaParametros);
            var lista = Geral.ToList<LinhaTempoSubordinadosDTO>(dt);
            foreach (var item in lista)
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdUsuario", item.IdUsuario));
                ListaParametros.Add(new SqlParameter("@Data", item.Data));
                DataTable dtMinhaLinhaTempoDetalhe = ExecuteDataTable("SelectLinhaTempoSubordinadosDetalhe", ListaParametros);
                item.ListaLinhaTempoSubordinadosDetalhe = Geral.ToList<LinhaTempoSubordinadosDetalheDTO>(dtMinhaLinhaTempoDetalhe);
            }
            return lista;
        }

        /// <summary>
        /// Turns one flat result set into headers with detail lists. The procedure returns several
        /// rows per (IdReferencia, IdTipoHistorico) pair, and each header is built from the first
        /// of them, so its Nome, Data and Observacao come from that row.
        /// </summary>
        public List<HistoricoAvaliacaoDTO> SelectHistoricoAvaliacao(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuario));
            DataTable dtretornoHistoricoAvaliacao = ExecuteDataTable("SelectHistoricoAvaliacao", ListaParametros);
            List<RetornoHistoricoAvaliacaoDTO> lstRetornoHistoricoAvaliacao = Geral.ToList<RetornoHistoricoAvaliacaoDTO>(dtretornoHistoricoAvaliacao);
            List<HistoricoAvaliacaoDTO> lstHistoricoAvaliacao = new List<HistoricoAvaliacaoDTO>();
            // GroupBy keeps groups in order of first appearance and First takes the earliest row
            // of each, so header order follows the procedure's row order. Rows (R1,T1), (R1,T1),
            // (R2,T1) give two headers.
            lstHistoricoAvaliacao = lstRetornoHistoricoAvaliacao.Select(s => new HistoricoAvaliacaoDTO
            {
                IdReferencia = s.IdReferencia,
                Nome = s.Nome,
                Data = s.Data,
                Observacao = s.Observacao,
                IdTipoHistorico = s.IdTipoHistorico,
                IdCliente = s.IdCliente,
                IdUsuario = s.IdUsuario
            }).GroupBy(g => new { g.IdReferencia, g.IdTipoHistorico }).
          Select(s => s.First()).ToList();

            foreach (var item in lstHistoricoAvaliacao)
            {
                // Headers of type 2302 always get an empty detail list, whatever their rows hold.
                if (item.IdTipoHistorico != 2302)
                {
                    // Whether details exist is decided only by the group's first distinct
                    // NomeDetalhe. If that name is the empty string, the whole group gets an empty
                    // list, even when later rows carry names. The group always has at least one
                    // row here, so FirstOrDefault never falls back to null. A null NomeDetalhe
                    // compares unequal to "" and lets the details through.
                    if (lstRetornoHistoricoAvaliacao
                        .Where(w => w.IdReferencia == item.IdReferencia && w.IdTipoHistorico == item.IdTipoHistorico)
                        .Select(s => new HistoricoAvaliacaoDetalheDTO
                        {
                            IdReferencia = s.IdReferencia,
                            Nome = s.NomeDetalhe,
                            Descricao = s.DescricaoDetalhe,
                            Data = s.Data,
                            IdTipoHistorico = s.IdTipoHistorico
                        }).GroupBy(g => new { g.Nome }).
                      Select(s => s.First())
                      .Select(s => s.Nome)
                      .FirstOrDefault() != "")
                    {
                        // Same projection as the check above, deduplicated by detail name: rows
                        // named A, A, B yield two detail entries, A and B, each carrying the data
                        // of its first row.
                        item.ListaHistoricoAvaliacaoDetalhe = lstRetornoHistoricoAvaliacao
                        .Where(w => w.IdReferencia == item.IdReferencia && w.IdTipoHistorico == item.IdTipoHistorico)
                        .Select(s => new HistoricoAvaliacaoDetalheDTO
                        {
                            IdReferencia = s.IdReferencia,
                            Nome = s.NomeDetalhe,
                            Descricao = s.DescricaoDetalhe,
                            Data = s.Data,
                            IdTipoHistorico = s.IdTipoHistorico
                        }).GroupBy(g => new { g.Nome }).
                      Select(s => s.First()).ToList();
                    }
                    else
                    {
                        item.ListaHistoricoAvaliacaoDetalhe = new List<HistoricoAvaliacaoDetalheDTO>();
                    }

                }
                else
                {
                    item.ListaHistoricoAvaliacaoDetalhe = new List<HistoricoAvaliacaoDetalheDTO>();
                }
            }

            return lstHistoricoAvaliacao;
        }

        /// <summary>
        /// Fetches the flat monthly coaching rows for the user and evaluation type and hands them
        /// to PreencherCoachingMensalDTO to be nested.
        /// </summary>
        public List<CoachingMensalDTO> SelectSelectCoachingMensal(int idUsuario, int idTipoAvaliacao)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoAvaliacao", idTipoAvaliacao));
            DataTable dt = ExecuteDataTable("SelectCoachingMensal", ListaParametros);
            List<CoachingMensalDTO> retorno = Geral.ToList<CoachingMensalDTO>(dt);
            return PreencherCoachingMensalDTO(retorno);
        }

        /// <summary>
        /// Builds an evaluation → client → questionnaire nesting from flat rows. A null input
        /// throws from Select; an empty one yields an empty list.
        /// </summary>
        public List<CoachingMensalDTO> PreencherCoachingMensalDTO(List<CoachingMensalDTO> coachingMensal)
        {
            List<CoachingMensalDTO> lstcoachingMensal = new List<CoachingMensalDTO>();
            // Distinct compares the anonymous objects by all six properties, so one header is made
            // per distinct combination. If one IdAvaliacao came back with two different
            // NotaCoaching values, it would produce two headers, each holding every row of that
            // evaluation.
            foreach (var item in coachingMensal.Select(s => new
            {
                s.Avaliado,
                s.Data,
                s.NotaCoaching,
                s.IdAvaliacao,
                s.IdAvaliado,
                s.CodAvaliado
            }).Distinct())
            {
                CoachingMensalDTO coachingMensalDTO = new CoachingMensalDTO();
                List<CoachingMensalDetalheDTO> lstCoachingMensalDetalheDTO = new List<CoachingMensalDetalheDTO>();
                List<CoachingMensalDetalheQuestionarioDTO> lstCoachingMensalDetalheQuestionarioDTO = new List<CoachingMensalDetalheQuestionarioDTO>();

                coachingMensalDTO.IdAvaliacao = item.IdAvaliacao;
                coachingMensalDTO.IdAvaliado = item.IdAvaliado;
                coachingMensalDTO.CodAvaliado = item.CodAvaliado;
                coachingMensalDTO.Avaliado = item.Avaliado;
                coachingMensalDTO.Data = item.Data;
                coachingMensalDTO.NotaCoaching = item.NotaCoaching;

                // One detail entry is added per row of the evaluation, not per client. For
                // example, evaluation 10 with client 5 on two questionnaire rows gives two detail
                // entries for client 5, each listing both questions.
                foreach (var itemLista in coachingMensal.Where(w => w.IdAvaliacao == item.IdAvaliacao))
                {
                    CoachingMensalDetalheDTO coachingMensalDetalheDTO = new CoachingMensalDetalheDTO();
                    lstCoachingMensalDetalheQuestionarioDTO.Clear();
                    coachingMensalDetalheDTO.IdAvaliacao = itemLista.IdAvaliacao;
                    coachingMensalDetalheDTO.IdCliente = itemLista.IdCliente;
                    coachingMensalDetalheDTO.CodCliente = itemLista.CodCliente;
                    coachingMensalDetalheDTO.Cliente = itemLista.Cliente;
                    // This filter also matches IdAvaliado, which the outer row loop does not.
                    foreach (var item1 in coachingMensal.Where(w => w.IdAvaliacao == itemLista.IdAvaliacao && w.IdCliente == itemLista.IdCliente && w.IdAvaliado == itemLista.IdAvaliado))
                    {
                        CoachingMensalDetalheQuestionarioDTO coachingMensalDetalheQuestionarioDTO = new CoachingMensalDetalheQuestionarioDTO();
                        coachingMensalDetalheQuestionarioDTO.Questionario = item1.Questionario;
                        coachingMensalDetalheQuestionarioDTO.Resposta = item1.Resposta;
                        lstCoachingMensalDetalheQuestionarioDTO.Add(coachingMensalDetalheQuestionarioDTO);
                    }

                    // ToList copies the questionnaire list, which is cleared and refilled for the
                    // next row. Assigning the list itself would leave every detail sharing one
                    // list holding only the last row's questions.
                    coachingMensalDetalheDTO.ListaCoachingMensalDetalheQuestionario = lstCoachingMensalDetalheQuestionarioDTO.ToList();
                    lstCoachingMensalDetalheDTO.Add(coachingMensalDetalheDTO);
                }
                coachingMensalDTO.ListaCoachingMensalDetalhe = lstCoachingMensalDetalheDTO.ToList();
                lstcoachingMensal.Add(coachingMensalDTO);
            }
            return lstcoachingMensal;
        }

        #endregion
    }
}
