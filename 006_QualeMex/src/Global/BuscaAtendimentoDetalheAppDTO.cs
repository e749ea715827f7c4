/*
 * One question row of that lookup: question id and text, the stored answer and a Liberado flag,
 * tied back through IdAtendimentoCadastro.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class BuscaAtendimentoDetalheAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdAtendimentoCadastro { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        [CampoApp]
        public string Questionario { get; set; }
        [CampoApp]
        public string Resposta { get; set; }
        [CampoApp]
        public bool Liberado { get; set; }
    }
}
