/*
 * One answer inside a quiz attempt, keyed to its attempt, phase, question and question type. The
 * sub-question and the three answer ids are nullable, so any of them can be empty. Pontuacao holds
 * the points.
 */
using QualeMex.Base;

namespace QualeMex.QuizInterativo
{
    public class QuizInterativoRespostaDTO : BaseDTO
    {
        public int IdQuizInterativo { get; set; }

        public int IdFase { get; set; }

        public int IdPergunta { get; set; }

        public int IdTipoPergunta { get; set; }

        public int? IdSubPergunta { get; set; }

        public int? IdResposta { get; set; }

        public int? IdRespostaCasada { get; set; }

        public int? IdSubPerguntaResposta { get; set; }

        public decimal Pontuacao { get; set; }
    }
}
