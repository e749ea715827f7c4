/*
 * One flat row that puts the columns of QuestionarioSportsDTO and QuestionarioCriterioSportsDTO
 * side by side, plus a criterion id.
 */
using QualeMex.Base;

namespace QualeMex.Formularios
{
    public class SelectQuestionarioSportsDTO
    {
        public int IdQuestionario { get; set; }

        public string Questionario { get; set; }

        public int Ordem { get; set; }

        public bool Obrigatorio { get; set; }

        public int IdCriterio { get; set; }

        public string Criterio { get; set; }

        public decimal Pontuacao { get; set; }

        public bool Correta { get; set; }
    }
}
