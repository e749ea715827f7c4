/*
 * Leaf of the answer tree: one item answer linked to its parent through
 * IdRespostaFacilitiesCronogramaTarefasQuestionario. IdItem and IdUsuario are nullable.
 */
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefasQuestionarioItemDTO : BaseDTO
    {
        public int IdRespostaFacilitiesCronogramaTarefasQuestionario { get; set; }
        public int? IdItem { get; set; }
        public string GUID { get; set; }        
        public int? IdUsuario { get; set; }        
        public string Resposta { get; set; }        
    }
}
