/*
 * Holds one flat row that combines every scalar field of QuestionarioDTO with criterion columns
 * instead of a nested list. IdCriterio, IdTipoCriterio and Criterio can be null, so a row can
 * describe a questionnaire with no criterion attached.
 */
using QualeMex.Base;

namespace QualeMex.Formularios
{
    public class SelectQuestionarioPorFormularioDTO : BaseDTO
    {
        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdFormulario { get; set; }

        public int IdTipoQuestionario { get; set; }

        public int? IdTipoInternoConcorrente { get; set; }

        public int? IdTipoAvaliacaoQuestionario { get; set; }

        public int Ordem { get; set; }

        public int IdPasso { get; set; }

        public string Passo { get; set; }

        public bool Obrigatorio { get; set; }

        public int? IdTipoIndicador { get; set; }

        public int? IdTipoCriterio { get; set; }

        public int IdQuestionario { get; set; }

        public int? IdCriterio { get; set; }

        public string Criterio { get; set; }
    }
}
