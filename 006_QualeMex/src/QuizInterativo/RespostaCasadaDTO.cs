/*
 * Matched-answer option of a question: its name, its value and its order within the question.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class RespostaCasadaDTO : BaseDTO
    {
        [CampoApp]
        public int IdPergunta { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Valor { get; set; }

        [CampoApp]
        public int Ordem { get; set; }
    }
}
