/*
 * Links an exercise to a lesson plan by id and carries the exercise's name, type, objective and
 * category as text.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class PlanoAulaExercicioDTO : BaseDTO
    {
        public int IdPlanoAula { get; set; }
        public int IdExercicio { get; set; }

        public string Exercicio { get; set; }
        public string TipoExercicio { get; set; }
        public string ObjetivoExercicio { get; set; }
        public string CategoriaTurma { get; set; }
    }
}
