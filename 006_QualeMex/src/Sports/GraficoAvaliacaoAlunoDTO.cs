/*
 * One point on a student evaluation chart: indicator name, decimal value, questionnaire and
 * indicator types, realisation date as text and an Ordem for sequencing, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class GraficoAvaliacaoAlunoDTO
    {
        [CampoApp]
        public string Indicador {get; set;}

        [CampoApp]
        public decimal Valor { get; set; }

        [CampoApp]
        public int IdTipoQuestionario { get; set; }

        [CampoApp]
        public int IdTipoIndicadorPerformance { get; set; }

        [CampoApp]
        public string DataRealizacao { get; set; }

        [CampoApp]
        public int Ordem { get; set; }
    }
}
