/*
 * Carries a questionnaire for registration with its criteria list and no CampoApp markings. It
 * mirrors QuestionarioDTO's fields except that it lacks Passo text and holds CriterioDTO entries
 * rather than QuestionarioCriterioDTO ones.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class QuestionarioCadastroDTO : BaseDTO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdFormulario { get; set; }
        public int IdTipoQuestionario { get; set; }
        public int? IdTipoInternoConcorrente { get; set; }
        public int? IdTipoAvaliacaoQuestionario { get; set; }
        public int Ordem { get; set; }
        public int IdPasso { get; set; }
        public bool Obrigatorio { get; set; }
        public int? IdTipoIndicador { get; set; }
        public List<CriterioDTO> ListaCriterio { get; set; }
    }
}
