/*
 * Record derived from BaseDTO linking IdRespostaFacilitiesCronogramaTarefas to a user, a status
 * and a Justificativa, with each id beside its name.
 */
using QualeMex.Base;
namespace QualeMex.ServicosFacilities
{
    public class SolicitacaoExternaDTO : BaseDTO
    {
        public int IdRespostaFacilitiesCronogramaTarefas  { get; set; }
        public string Usuario { get; set; }
        public string Status { get; set;}
        public int IdUsuario { get; set; }
        public int IdStatus { get; set; }
        public string Justificativa { get; set; }
    }
}
