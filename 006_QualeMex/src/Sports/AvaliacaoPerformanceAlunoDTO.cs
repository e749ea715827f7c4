/*
 * One student's entry inside an AvaliacaoPerformanceDTO list. It holds the keys of the evaluation,
 * student, turma and client, plus its own list of per-indicator values.
 */
namespace QualeMex.Sports
{
    using System.Collections.Generic;
    using Base;
    using ZenraVel.Atributos;

    public class AvaliacaoPerformanceAlunoDTO : BaseDTO
    {
        [CampoApp]
        public int IdAvaliacaoPerformance { get; set; }

        [CampoApp]
        public int IdAluno { get; set; }

        [CampoApp]
        public string GUID { get; set; }

        [CampoApp]
        public int IdTurma { get; set; }

        [CampoApp]
        public int IdCliente { get; set; }
        
        /// <summary>
        /// Has no initializer, so it is null unless the producer sets it; check it before
        /// iterating.
        /// </summary>
        [CampoApp]
        public List<AvaliacaoPerformanceAlunoIndicadorDTO> ListaAvaliacaoPerformanceAlunoIndicador { get; set; }
   }
}
