/*
 * Reads external facilities requests for a listing, for a single detail view and for PDF output,
 * all through named database commands fed by the inherited ListaParametros list. The rows come
 * back flat: each request's header fields repeat on every row alongside one Questionario/Resposta
 * pair. The detail and PDF readers fold those rows back into requests that carry a nested
 * ListaResposta.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.ServicosFacilities
{
    public class SolicitacaoExternaRepositorio : BaseRepositorio<RespostaFacilitiesCronogramaTarefasAprovacao>
    {
        public DataSet SelectSolicitacaoExterna(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // A null or empty status array is sent as null; any other array is converted into a
            // single value by Geral.ConvertIntArrayToString.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdStatus", IdStatus == null || IdStatus.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdStatus)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            DataTable dt = ExecuteDataTable("SelectSolicitacaoExterna", ListaParametros);

            DataSet dataSet = new DataSet("table");

            dataSet.Tables.Add(dt);

            return dataSet;
        }

        public RetornoSolicitacaoExternaDTO SelectSolicitacaoExternaPorId(int Id)
        {
            // Starts from an empty DTO, so an Id with no rows returns an object with default
            // fields instead of null.
            RetornoSolicitacaoExternaDTO retorno = new RetornoSolicitacaoExternaDTO();

            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@Id", Id));

            List<RetornoSolicitacaoExternaDTO> lista = Geral.ToList<RetornoSolicitacaoExternaDTO>(ExecuteDataTable("SelectSolicitacaoExternaPorId", ListaParametros));

            if (lista.Any())
            {
                // The first row supplies the header fields, and every row, including that one,
                // contributes one question-answer pair. For example, three rows for Id 5 produce
                // one DTO carrying three responses.
                retorno = lista.FirstOrDefault();

                retorno.ListaResposta = lista.Select(s => new RetornoSolicitacaoExternaRespostaDTO
                {
                    Questionario = s.Questionario,
                    Resposta = s.Resposta
                }).ToList();
            }

            return retorno;
        }

        public List<RetornoSolicitacaoExternaDTO> SelectSolicitacaoExternaPDF(int IdEmpresa, int IdUsuarioLogado, int[] IdStatus, DateTime DataInicio, DateTime DataTermino)
        {
            List<RetornoSolicitacaoExternaDTO> retorno = new List<RetornoSolicitacaoExternaDTO>();

            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdStatus", IdStatus == null || IdStatus.Count() == 0 ? null : Geral.ConvertIntArrayToString(IdStatus)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            List<RetornoSolicitacaoExternaDTO> lista = Geral.ToList<RetornoSolicitacaoExternaDTO>(ExecuteDataTable("SelectSolicitacaoExternaPDF", ListaParametros));

            if (lista.Any())
            {
                // Copies only the header fields, then keeps the first row for each Id, so rows
                // that share an Id collapse into one request. GroupBy keeps the order in which
                // each Id first appears.
                retorno = lista.Select(s => new RetornoSolicitacaoExternaDTO
                {
                    Id = s.Id,
                    Usuario = s.Usuario,
                    QRCode = s.QRCode,
                    Metragem = s.Metragem,
                    Tarefa = s.Tarefa,
                    Status = s.Status,
                    Justificativa = s.Justificativa,
                    DataInclusao = s.DataInclusao,
                    DataAtualizacao = s.DataAtualizacao,
                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

                foreach (var item in retorno)
                {
                    // Attaches to each request the question-answer pairs from every row with the
                    // same Id, scanning the full row list once per request.
                    item.ListaResposta = lista.Where(w => w.Id == item.Id).Select(s => new RetornoSolicitacaoExternaRespostaDTO
                    {
                        Questionario = s.Questionario,
                        Resposta = s.Resposta
                    }).OrderBy(o => o.Ordem).ToList();

                }
            }

            // When there are no rows, the empty list created at the start is returned.
            return retorno;
        }
    }
}
