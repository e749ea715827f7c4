/*
 * Flat row that holds one question together with one answer, one matched answer, one sub-question
 * and one sub-question answer. A column-name suffix tells each block apart. The question fields
 * are non-nullable, except DataDesativadoPergunta. Every field of the related blocks is nullable
 * or a string, so a row can carry a question with any of those blocks left empty.
 */
using System;

namespace QualeMex.QuizInterativo
{
    public class PerguntaPorIdDTO
    {
        public int IdPergunta { get; set; }

        public string DescricaoPergunta { get; set; }

        public int IdPosicaoPergunta { get; set; }

        public int OrdemPergunta { get; set; }

        public string UrlImagemPergunta { get; set; }

        public int IdTipoPergunta { get; set; }

        public bool AtivoPergunta { get; set; }

        public DateTime DataCadastroPergunta { get; set; }

        public DateTime? DataDesativadoPergunta { get; set; }

        /// <summary>
        /// Answer block. IdPerguntaResposta and IdSubPerguntaResposta name the owning question or
        /// sub-question, and they match IdPergunta and IdSubPergunta on RespostaDTO.
        /// </summary>
        public int? IdResposta { get; set; }

        public int? IdPerguntaResposta { get; set; }

        public int? IdSubPerguntaResposta { get; set; }

        public string NomeResposta { get; set; }

        public string ValorResposta { get; set; }

        public string UrlImagemResposta { get; set; }

        public bool? AtivoResposta { get; set; }

        public DateTime? DataCadastroResposta { get; set; }

        public DateTime? DataDesativadoResposta { get; set; }

        /// <summary>
        /// Matched-answer block, holding the same data as RespostaCasadaDTO but with nullable
        /// types.
        /// </summary>
        public int? IdRespostaCasada { get; set; }

        public int? IdPerguntaRespostaCasada { get; set; }

        public string NomeRespostaCasada { get; set; }

        public string ValorRespostaCasada { get; set; }

        public int? OrdemRespostaCasada { get; set; }

        public bool? AtivoRespostaCasada { get; set; }

        public DateTime? DataCadastroRespostaCasada { get; set; }

        public DateTime? DataDesativadoRespostaCasada { get; set; }

        /// <summary>
        /// Sub-question block, like SubPerguntaDTO. IdPerguntaSubPergunta is the id of the parent
        /// question.
        /// </summary>
        public int? IdSubPergunta { get; set; }

        public int? IdPerguntaSubPergunta { get; set; }

        public string DescricaoSubPergunta { get; set; }

        public int? OrdemSubPergunta { get; set; }

        public bool? AtivoSubPergunta { get; set; }

        public DateTime? DataCadastroSubPergunta { get; set; }

        public DateTime? DataDesativadoSubPergunta { get; set; }

        /// <summary>
        /// Block for an answer to a sub-question, marked with the suffix R. It uses the answer
        /// block's columns, and IdSubPerguntaSubPerguntaR names the owning sub-question.
        /// </summary>
        public int? IdSubPerguntaR { get; set; }

        public int? IdPerguntaSubPerguntaR { get; set; }

        public int? IdSubPerguntaSubPerguntaR { get; set; }

        public string NomeSubPerguntaR { get; set; }

        public string ValorSubPerguntaR { get; set; }

        public string UrlImagemSubPerguntaR { get; set; }

        public bool? AtivoSubPerguntaR { get; set; }

        public DateTime? DataCadastroSubPerguntaR { get; set; }

        public DateTime? DataDesativadoSubPerguntaR { get; set; }
    }
}
