/*
 * Flat row that combines theme, phase, question, answer, matched-answer, sub-question and
 * sub-question-answer fields in one record. Unlike PerguntaPorIdDTO, every id here is a
 * non-nullable int, so an id that is never set reads 0 rather than null. DataRealizacao is the
 * only nullable member.
 */
using System;

namespace QualeMex.QuizInterativo
{
    public class RetornoQuizInterativoApp
    {
        public int IdTema { get; set; }
        public string Tema { get; set; }

        public int IdFase { get; set; }
        public string Fase { get; set; }
        public int OrdemFase { get; set; }
        public string UrlVideo { get; set; }
        /// <summary>
        /// TamanhoVideo is held as text, not as a number.
        /// </summary>
        public string TamanhoVideo { get; set; }
        public int IdStatusFase { get; set; }
        public decimal Nota { get; set; }
        public DateTime? DataRealizacao { get; set; }

        public int IdPergunta { get; set; }
        public string Pergunta { get; set; }
        public int OrdemPergunta { get; set; }
        /// <summary>
        /// ProximaPergunta is a plain int, as it is on PerguntaDTO.
        /// </summary>
        public int ProximaPergunta { get; set; }
        public int IdPosicaoPergunta { get; set; }
        public int IdTipoPergunta { get; set; }
        public string ImagemPergunta { get; set; }
        /// <summary>
        /// This is a grade for the question, separate from the phase-level Nota above.
        /// </summary>
        public decimal NotaPerguntaRespondida { get; set; }

        public int IdRespostaPergunta { get; set; }
        public string RespostaPergunta { get; set; }
        public string ValorRespostaPergunta { get; set; }
        public string ImagemRespostaPergunta { get; set; }

        public int IdRespostaCasada { get; set; }
        public string RespostaCasada { get; set; }
        public string ValorRespostaCasada { get; set; }
        public int OrdemRespostaCasada { get; set; }

        public int IdSubPergunta { get; set; }
        public string SubPergunta { get; set; }
        public int OrdemSubPergunta { get; set; }

        public int IdRespostaSubPergunta { get; set; }
        public string RespostaSubPergunta { get; set; }
        public string ValorRespostaSubPergunta { get; set; }
        public string ImagemRespostaSubPergunta { get; set; }
    }
}
