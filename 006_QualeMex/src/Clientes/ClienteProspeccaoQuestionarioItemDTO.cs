/*
 * A selected item under one questionnaire answer, linked by IdClienteProspeccaoQuestionario;
 * IdItem may be null.
 */
using QualeMex.Base;


namespace QualeMex.Clientes
{
    public class ClienteProspeccaoQuestionarioItemDTO : BaseDTO
    { 
        public int IdClienteProspeccaoQuestionario { get; set; }
    
        public int? IdItem { get; set; } 

        public string GUID { get; set; }
    }

}
