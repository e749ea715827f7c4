/*
 * Describes an editable form with company, executor, evaluator and client ids beside their display
 * names, plus nested questionnaires and e-mail entries. It holds one current QuestionarioEditavel
 * and separate lists, and nothing here keeps that single item in step with either list.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.FormularioEditavel
{
    public class FormularioEditavelDTO : BaseDTO
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public int StatusProcesso { get; set; }
        public int IdExecutor { get; set; }
        public int IdAvaliador { get; set; }
        public string Avaliador { get; set; }
        public string Executor { get; set; }
        public int IdCliente { get; set; }
        public string Cliente { get; set; }
        /// <summary>
        /// Nullable, unlike the other ids, so a missing linked e-mail row can be told apart from id
        /// zero.
        /// </summary>
        public int? IdFormularioEditavelEmail { get; set; }
        public string Email { get; set; }
        public string DescricaoEmail { get; set; }
        public QuestionarioEditavelDTO QuestionarioEditavel { get; set; }
        public virtual List<QuestionarioEditavelDTO> ListaQuestionarioEditavel { get; set; }
        public virtual List<FormularioEditavelEmailDTO> ListaFormularioEditavelEmail { get; set; }
    }
}
