/*
 * One row of a student's performance chart for the app: the student and indicator ids, indicator
 * name, an integer value, indicator type, description and colour, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ProcGraficoPerformanceAlunoAppDTO
    {
        [CampoApp]
        public int IdAluno { get; set; }

        [CampoApp]
        public int IdIndicador { get; set; }

        [CampoApp]
        public string Indicador { get; set; }
        
        /// <summary>
        /// Valor is int here, whereas GraficoAvaliacaoAlunoDTO uses decimal, so fractions cannot be
        /// held.
        /// </summary>
        [CampoApp]
        public int Valor { get; set; }

        [CampoApp]
        public int IdTipoIndicadorPerformance { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public string Cor { get; set; }
    }
}
