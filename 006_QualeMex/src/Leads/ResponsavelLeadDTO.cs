/*
 * Links a responsible person to a lead, with their name, image and an order value.
 */
using QualeMex.Base;

namespace QualeMex.Leads
{
    public class ResponsavelLeadDTO : BaseDTO
    {
        public int IdLead { get; set; }
        public int IdResponsavel { get; set; }

        public string Nome { get; set; }
        public string Imagem { get; set; }

        public int Ordem { get; set; }
    }
}
