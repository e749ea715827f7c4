/*
 * Innermost level of the evaluation tree: one numeric Valor for one indicator, linked back through
 * IdAvaliacaoPerformanceAluno.
 */
namespace QualeMex.Sports
{
    using Base;
    using ZenraVel.Atributos;

    public class AvaliacaoPerformanceAlunoIndicadorDTO : BaseDTO
    {
        [CampoApp]
        public int IdAvaliacaoPerformanceAluno { get; set; }

        [CampoApp]
        public int IdIndicadorPerformance { get; set; }

        /// <summary>
        /// This is a decimal, while PerformanceAlunoIndicadorAppDTO.Valor is an int.
        /// </summary>
        [CampoApp]
        public decimal Valor { get; set; }

        [CampoApp]
        public string GUID { get; set; }
    }
}
