/*
 * Flat statement row: a phase with its grade, and one question with its grade.
 */
namespace QualeMex.QuizInterativo
{
    public class RetornoQuizInterativoExtrato
    {
        public string Fase { get; set; }
        public decimal NotaFase { get; set; }

        public string Pergunta { get; set; }
        public decimal NotaPergunta { get; set; }
    }
}
