/*
 * One question line in a statement: the question text and its grade.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class ExtratoDetalhadoDTO : BaseDTO
    {
        [CampoApp]
        public string Pergunta { get; set; }

        [CampoApp]
        public decimal Nota { get; set; }
    }
}
