/*
 * One answer row of an Atendimento: atendimento and question ids, an optional criterion id, two
 * free-text answers and a Correta flag.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class AtendimentoDetalheDTO : BaseDTO
    {
        [CampoApp]
        public int IdAtendimento { get; set; }
        [CampoApp]
        public int IdQuestionario { get; set; }
        /// <summary>
        /// Nullable, so a row can be sent with no criterion id and only text answers.
        /// </summary>
        [CampoApp]
        public int? IdCriterio { get; set; }
        [CampoApp]
        public string Resposta { get; set; }
        [CampoApp]
        public string RespostaAcao { get; set; }
        [CampoApp]
        public bool Correta { get; set; }

    }
}
