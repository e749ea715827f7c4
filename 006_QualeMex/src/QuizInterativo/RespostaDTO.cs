/*
 * Answer option with a name, value and image. It belongs to a question, and because IdSubPergunta
 * is nullable it can also belong to a sub-question.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class RespostaDTO : BaseDTO
    {
        [CampoApp]
        public int IdPergunta { get; set; }

        [CampoApp]
        public int? IdSubPergunta { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Valor { get; set; }

        [CampoApp]
        public string UrlImagem { get; set; }
    }
}
