/*
 * Groups questionnaires under one step of a form, carrying the step's id and name, order, required
 * flag and criterion. It does not derive from BaseDTO even though that namespace is imported. Its
 * nested list stays null until assigned.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Formularios
{
    public class PassoQuestionarioDTO
    {
        public int IdFormulario { get; set; }

        public int IdQuestionario { get; set; }

        public string Nome { get; set; }

        public string Descricao { get; set; }

        public int IdPasso { get; set; }

        public string Passo { get; set; }

        public string TipoQuestionario { get; set; }

        public int Ordem { get; set; }

        public bool Obrigatorio { get; set; }

        public string Criterio { get; set; }
        public int IdCriterio { get; set; }
        public List<QuestionarioCadastroDTO> ListaQuestionario { get; set; }
    }
}
