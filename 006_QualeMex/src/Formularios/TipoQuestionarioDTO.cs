/*
 * Holds a questionnaire type's id, icon string and name, without BaseDTO.
 */
namespace QualeMex.Formularios
{
    public class TipoQuestionarioDTO
    {
        public int Id { get; set; }
        public string Icon { get; set; }
        public string Nome { get; set; }
    }
}
