/*
 * One answer within a prospecting visit, tied back by IdClienteProspeccao. It holds an optional
 * criterion, answer and action texts, a correctness flag and the selected items.
 */
using QualeMex.Base;
using System.Collections.Generic;

namespace QualeMex.Clientes
{
    public class ClienteProspeccaoQuestionarioDTO : BaseDTO
    { 
        public int IdClienteProspeccao { get; set; }

        public int IdQuestionario { get; set; }

        public int? IdCriterio { get; set; }

        public string Resposta { get; set; }

        public string RespostaAcao { get; set; }

        /// <summary>
        /// False when not set.
        /// </summary>
        public bool Correta { get; set; }

        public List<ClienteProspeccaoQuestionarioItemDTO> ListaClienteProspeccaoQuestionarioItem { get; set; }
    }
}
