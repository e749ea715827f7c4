/*
 * Loads one property evaluation's summary, its per-step details and each step's questionnaire
 * rows, and returns them as a single nested object. It runs three named commands through the
 * inherited ExecuteDataTable and maps each table with Geral.ToList. The inherited ListaParametros
 * field is reassigned before each query, so every command gets only the parameters built just
 * before it.
 */
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using QualeMex.AvaliacaoImovels;
using SydeRo;
using System.Data.SqlClient;
using System.Data;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoImovelRetornoRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Returns null when the summary query yields no row, and the detail and questionnaire
        /// lists stay empty unless rows come back.
        /// </summary>
        public AvaliacaoImovelRetornoDTO SelectAvaliacaoImovelRetornoGeral(int IdAvaliacaoImovel, int IdEmpresa)
        {
            AvaliacaoImovelRetornoDTO AvaliacaoImovelRetorno = new AvaliacaoImovelRetornoDTO();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAvaliacaoImovel", IdAvaliacaoImovel));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            // FirstOrDefault keeps only the first summary row and gives null on an empty table,
            // which the null check below relies on.
            AvaliacaoImovelRetorno = Geral.ToList<AvaliacaoImovelRetornoDTO>(ExecuteDataTable("SelectAvaliacaoImovelRetorno", ListaParametros)).FirstOrDefault();

            List<AvaliacaoImovelRetornoDetalhadoDTO> ListaAvaliacaoImovelRetornoDetalhado = new List<AvaliacaoImovelRetornoDetalhadoDTO>();

            // The detail query reuses the summary's parameter list and runs even when no summary
            // row was found, but its rows are then discarded.
            ListaAvaliacaoImovelRetornoDetalhado = Geral.ToList<AvaliacaoImovelRetornoDetalhadoDTO>(ExecuteDataTable("SelectAvaliacaoImovelRetornoDetalhado", ListaParametros));

            if (AvaliacaoImovelRetorno != null)
            {
                AvaliacaoImovelRetorno.ListaAvaliacaoImovelRetornoDetalhado = ListaAvaliacaoImovelRetornoDetalhado;

                foreach (AvaliacaoImovelRetornoDetalhadoDTO item in AvaliacaoImovelRetorno.ListaAvaliacaoImovelRetornoDetalhado)
                {
                    // A fresh list is built for each step because this query also needs the step's
                    // IdPasso, for example step 2 of evaluation 10 in company 1.
                    ListaParametros = new List<SqlParameter>();
                    ListaParametros.Add(new SqlParameter("@IdAvaliacaoImovel", IdAvaliacaoImovel));
                    ListaParametros.Add(new SqlParameter("@IdPasso", item.IdPasso));
                    ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

                    DataTable dtQuestionario = ExecuteDataTable("SelectAvaliacaoImovelRetornoDetalhadoQuestionario", ListaParametros);

                    List<AvaliacaoImovelRetornoDetalhadoQuestionarioDTO> ListaAvaliacaoImovelRetornoDetalhadoQuestionario = new List<AvaliacaoImovelRetornoDetalhadoQuestionarioDTO>();

                    ListaAvaliacaoImovelRetornoDetalhadoQuestionario = Geral.ToList<AvaliacaoImovelRetornoDetalhadoQuestionarioDTO>(dtQuestionario);

                    item.ListaAvaliacaoImovelRetornoDetalhadoQuestionario = ListaAvaliacaoImovelRetornoDetalhadoQuestionario;

                }

                // The title and chart type are fixed values set after loading, so they overwrite
                // anything the summary query returned in those fields.
                AvaliacaoImovelRetorno.Descricao = "Avaliação Imóvel";
                AvaliacaoImovelRetorno.IdTipoGrafico = 3;
            }

            return AvaliacaoImovelRetorno;
        }
    }
}
