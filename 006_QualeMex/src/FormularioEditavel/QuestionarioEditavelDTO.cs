/*
 * Describes one questionnaire of an editable form, placed by Ordem, with its answer options in a
 * list that is null until assigned.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.FormularioEditavel
{
    public class QuestionarioEditavelDTO : BaseDTO
    {
        public string Nome { get; set; }

        public int IdFormularioEditavel { get; set; }
        public int Ordem { get; set; }

        public int StatusQuestionarioEditavel { get; set; }

        public virtual List<RespostaEditavelDTO> ListaRespostaEditavel { get; set; }
    }
}
