/*
 * Assembles the result views of one evaluation from several query calls into a summary object with
 * nested detail lists. Each Select method sets the inherited ListaParametros and then calls
 * ExecuteDataTable, mapping the result through Geral.ToList. A later assignment overwrites that
 * list, so every query must run before the next reassignment. SelectAvaliacaoPDVIdeal fetches one
 * flat row set and passes it to PreencherDTO. PreencherDTO splits those rows by IdTipo into
 * descriptions and into indicators with nested values.
 */
using QualeMex.Avaliacoes;
using QualeMex.Atividades;
using BelreVik.Base;
using WellaNix.Global;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.Avaliacoes;
using System.Data;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoRetornoRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Returns null when the summary procedure yields no rows.
        /// </summary>
        public AvaliacaoRetornoDTO SelectAvaliacaoRetorno(int IdAvaliacao, int IdEmpresa, int idTipoAvaliacao)
        {
            // Queries the summary first and returns null before the detail query runs. The
            // idTipoAvaliacao argument is never sent to the database; it only chooses the
            // Descricao label below.
            AvaliacaoRetornoDTO retorno = new AvaliacaoRetornoDTO();

            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdAvaliacao", IdAvaliacao)
            };

            retorno = Geral.ToList<AvaliacaoRetornoDTO>(ExecuteDataTable("SelectAvaliacaoRetorno", ListaParametros)).FirstOrDefault();
            if (retorno == null)
                return null;

            // Reuses the summary call's ListaParametros unchanged, so both commands receive
            // @IdEmpresa and @IdAvaliacao.
            var retornoAvaliacaoRetornoDetalhado = Geral.ToList<AvaliacaoRetornoDetalhadoDTO>(ExecuteDataTable("SelectAvaliacaoRetornoDetalhado", ListaParametros));

            retorno.ListaAvaliacaoRetornoDetalhado = retornoAvaliacaoRetornoDetalhado;
            // IdAvaliacao is taken from the argument and overwrites whatever the mapped row held.
            retorno.IdAvaliacao = IdAvaliacao;

            // Both branches set IdTipoGrafico to Selsara; only Descricao depends on the type. For
            // example, 401 gives "Coaching", and 402 or any other value gives "Avaliação".
            if (idTipoAvaliacao == 401)
            {
                retorno.Descricao = "Coaching";
                retorno.IdTipoGrafico = (int)QualeMex.Globais.Enumeradores.Geral.PreenchimentoGrafico.Selsara;
            }
            else
            {
                retorno.Descricao = "Avaliação";
                retorno.IdTipoGrafico = (int)QualeMex.Globais.Enumeradores.Geral.PreenchimentoGrafico.Selsara;
            }

            return retorno;
        }

        /// <summary>
        /// Builds the general view: the summary, per-step details each with their questionnaire
        /// rows, and the company's performance zones. Returns null when the summary query yields no
        /// rows, although the detail query has already run by then.
        /// </summary>
        public AvaliacaoRetornoDTO SelectAvaliacaoRetornoGeral(int IdAvaliacao, int IdEmpresa)
        {
            AvaliacaoRetornoDTO retorno = new AvaliacaoRetornoDTO();

            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdAvaliacao", IdAvaliacao),
                new SqlParameter("@IdEmpresa", IdEmpresa)
            };

            retorno = Geral.ToList<AvaliacaoRetornoDTO>(ExecuteDataTable("SelectAvaliacaoRetornoGeral", ListaParametros)).FirstOrDefault();

            // Must run before the loop below reassigns ListaParametros. Run later, it would
            // receive the per-step parameter set containing @IdPasso.
            var retornoAvaliacaoRetornoDetalhado = Geral.ToList<AvaliacaoRetornoDetalhadoDTO>(ExecuteDataTable("SelectAvaliacaoRetornoGeralDetalhado", ListaParametros));

            if (retorno != null)
            {
                retorno.ListaAvaliacaoRetornoDetalhado = retornoAvaliacaoRetornoDetalhado;

                // Issues one query per detail row, each with that row's @IdPasso, and attaches the
                // result to the item, so N steps cost N extra database calls.
                foreach (var item in retorno.ListaAvaliacaoRetornoDetalhado)
                {
                    ListaParametros = new List<SqlParameter>() {
                        new SqlParameter("@IdAvaliacao", IdAvaliacao),
                        new SqlParameter("@IdPasso", item.IdPasso),
                        new SqlParameter("@IdEmpresa", IdEmpresa)
                    };

                    DataTable dtRetornoAvaliacaoRetornoDetalhadoQuestionario = ExecuteDataTable("SelectAvaliacaoRetornoGeralDetalhadoQuestionario", ListaParametros);

                    List<AvaliacaoRetornoDetalhadoQuestionarioDTO> retornoAvaliacaoRetornoDetalhadoQuestionario = new List<AvaliacaoRetornoDetalhadoQuestionarioDTO>();
                    retornoAvaliacaoRetornoDetalhadoQuestionario =
                       Geral.ToList<AvaliacaoRetornoDetalhadoQuestionarioDTO>(dtRetornoAvaliacaoRetornoDetalhadoQuestionario);

                    item.ListaAvaliacaoRetornoDetalhadoQuestionario = retornoAvaliacaoRetornoDetalhadoQuestionario;
                }

                // Replaced again with only @IdEmpresa, because the zone query is keyed by company
                // alone.
                ListaParametros = new List<SqlParameter>() {
                    new SqlParameter("@IdEmpresa", IdEmpresa)
                };

                List<ZonaDesempenhoDTO> retornoZonaDesempenho = Geral.ToList<ZonaDesempenhoDTO>(ExecuteDataTable("SelectZonaDesempenhoSelsara", ListaParametros));

                retorno.ListaZonaDesempenho = retornoZonaDesempenho.ToList();

                // Descricao is always "Coaching" here, whereas SelectAvaliacaoRetorno chooses the
                // label from the evaluation type.
                retorno.Descricao = "Coaching";
                retorno.IdTipoGrafico = (int)QualeMex.Globais.Enumeradores.Geral.PreenchimentoGrafico.Selsara;
            }
            return retorno;
        }

        /// <summary>
        /// Fetches one flat row set for the evaluation and company and lets PreencherDTO split it;
        /// the result is a new object, never null.
        /// </summary>
        public AvaliacaoRetornoPDVIdealDTO SelectAvaliacaoPDVIdeal(int IdAvaliacao, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdAvaliacao", IdAvaliacao),
                new SqlParameter("@IdEmpresa", IdEmpresa)
            };

            var retornoPDV = Geral.ToList<AvaliacaoRetornoPDVIdealDTO>(ExecuteDataTable("SelectRetornoResultadoPDVIdeal", ListaParametros));

            return PreencherDTO(retornoPDV);
        }

        /// <summary>
        /// Rows with IdTipo 2 become ListaDescricoes, rows with IdTipo 1 become ListaIndicadores
        /// with nested values, and rows with any other IdTipo are dropped. Empty input yields an
        /// object holding two empty lists.
        /// </summary>
        public AvaliacaoRetornoPDVIdealDTO PreencherDTO(List<AvaliacaoRetornoPDVIdealDTO> AvaliacaoRetornoPDVIdeal)
        {
            AvaliacaoRetornoPDVIdealDTO retorno = new AvaliacaoRetornoPDVIdealDTO();
            List<AvaliacaoRetornoPDVIdealDescricoesDTO> listaDescricoes = new List<AvaliacaoRetornoPDVIdealDescricoesDTO>();
            List<AvaliacaoRetornoPDVIdealIndicadoresDTO> listaIndicadores = new List<AvaliacaoRetornoPDVIdealIndicadoresDTO>();

            // Descriptions are sorted by Ordem; ties keep their input order because OrderBy is a
            // stable sort.
            foreach (var item in AvaliacaoRetornoPDVIdeal.Where(w => w.IdTipo == 2).OrderBy(o => o.Ordem))
            {
                AvaliacaoRetornoPDVIdealDescricoesDTO avaliacaoRetornoPDVIdealDescricoesDTO = new AvaliacaoRetornoPDVIdealDescricoesDTO();

                avaliacaoRetornoPDVIdealDescricoesDTO.Descricao = item.Descricao;
                avaliacaoRetornoPDVIdealDescricoesDTO.Valor = item.Valor;
                avaliacaoRetornoPDVIdealDescricoesDTO.IdTipoIndicador = item.IdTipoIndicador;
                avaliacaoRetornoPDVIdealDescricoesDTO.Ordem = item.Ordem;
                avaliacaoRetornoPDVIdealDescricoesDTO.TipoResultadoNota = item.TipoResultadoNota;
                avaliacaoRetornoPDVIdealDescricoesDTO.TipoMensagemNota = item.TipoMensagemNota;

                listaDescricoes.Add(avaliacaoRetornoPDVIdealDescricoesDTO);
            }

            // Creates one indicator per distinct combination of Descricao, IdAvaliacao,
            // IdIndicador and Ordem, compared by value. If one indicator's rows carry two
            // different Ordem values, two indicator entries appear.
            foreach (var itemListaIndicadores in AvaliacaoRetornoPDVIdeal.Where(w => w.IdTipo == 1)
                .Select(s => new
                {
                    s.Descricao,
                    s.IdAvaliacao,
                    s.IdIndicador,
                    s.Ordem
                })
                .Distinct())
            {
                AvaliacaoRetornoPDVIdealIndicadoresDTO avaliacaoRetornoPDVIdealIndicadoresDTO = new AvaliacaoRetornoPDVIdealIndicadoresDTO();

                List<AvaliacaoRetornoPDVIdealValorIndicadoresDTO> listaValorIndicadores2 = new List<AvaliacaoRetornoPDVIdealValorIndicadoresDTO>();

                avaliacaoRetornoPDVIdealIndicadoresDTO.Descricao = itemListaIndicadores.Descricao;
                avaliacaoRetornoPDVIdealIndicadoresDTO.IdAvaliacao = itemListaIndicadores.IdAvaliacao;
                avaliacaoRetornoPDVIdealIndicadoresDTO.IdIndicador = itemListaIndicadores.IdIndicador;
                avaliacaoRetornoPDVIdealIndicadoresDTO.Ordem = itemListaIndicadores.Ordem;

                // Matches on IdAvaliacao and IdIndicador only, so every entry lists all IdTipo 1
                // rows of its indicator, sorted by Ordem. Example: rows (indicator 3, Ordem 1,
                // Nome "a") and (indicator 3, Ordem 1, Nome "b") with equal Descricao form one
                // indicator holding two values.
                foreach (var item2 in AvaliacaoRetornoPDVIdeal.Where(w => w.IdTipo == 1 && w.IdAvaliacao == itemListaIndicadores.IdAvaliacao && w.IdIndicador == itemListaIndicadores.IdIndicador).OrderBy(o => o.Ordem))
                {
                    AvaliacaoRetornoPDVIdealValorIndicadoresDTO avaliacaoRetornoPDVIdealValorIndicadoresDTO = new AvaliacaoRetornoPDVIdealValorIndicadoresDTO();

                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.Descricao = item2.Descricao;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.Nome = item2.Nome;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.Valor = item2.Valor;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.IdAvaliacao = item2.IdAvaliacao;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.Ordem = item2.Ordem;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.IdIndicador = item2.IdIndicador;
                    avaliacaoRetornoPDVIdealValorIndicadoresDTO.TipoPesoValorRetorno = item2.TipoPesoValorRetorno;

                    listaValorIndicadores2.Add(avaliacaoRetornoPDVIdealValorIndicadoresDTO);
                }

                avaliacaoRetornoPDVIdealIndicadoresDTO.ListaValorIndicador = listaValorIndicadores2.ToList();

                listaIndicadores.Add(avaliacaoRetornoPDVIdealIndicadoresDTO);
            }

            // Both lists are assigned even when empty, so neither property is left null.
            retorno.ListaDescricoes = listaDescricoes.ToList();
            retorno.ListaIndicadores = listaIndicadores.ToList();

            return retorno;
        }
    }
}
