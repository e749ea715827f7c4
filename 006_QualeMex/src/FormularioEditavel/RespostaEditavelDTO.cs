/*
 * Holds one answer option of an editable questionnaire, linked by IdQuestionarioEditavel and
 * ordered within it by Ordem.
 */
using QualeMex.Base;

namespace QualeMex.FormularioEditavel
{
    public class RespostaEditavelDTO : BaseDTO
    {
        public string Resposta { get; set; }
        public string Descricao { get; set; }
        public int IdQuestionarioEditavel { get; set; }
        public int Ordem { get; set; }
        public int IdStatus { get; set; }
    }
}
