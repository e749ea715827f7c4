/*
 * Describes a product linked to a lead, with its code, description, type, price, full address and
 * coordinates, all marked CampoApp. Apart from IdProdutoLead and Codigo, its fields match
 * ProdutoLeadDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class LeadProdutoInteresseDTO : BaseDTO
    {
        [CampoApp()]
        public int IdProdutoLead { get; set; }

        [CampoApp()]
        public string Codigo { get; set; }

        [CampoApp()]
        public string Descricao { get; set; }

        [CampoApp()]
        public string Tipo { get; set; }

        [CampoApp()]
        public decimal Preco { get; set; }

        [CampoApp()]
        public string Logradouro { get; set; }

        [CampoApp()]
        public string Numero { get; set; }

        [CampoApp()]
        public string Complemento { get; set; }

        [CampoApp()]
        public string Bairro { get; set; }

        [CampoApp()]
        public string CEP { get; set; }

        [CampoApp()]
        public string Cidade { get; set; }

        [CampoApp()]
        public string UF { get; set; }

        /// <summary>
        /// The coordinates are doubles that default to 0, and nothing here ties them to the address
        /// text.
        /// </summary>
        [CampoApp()]
        public double Latitude { get; set; }

        [CampoApp()]
        public double Longitude { get; set; }

        /// <summary>
        /// MostraEndereco is a stored flag and does not affect the other fields here.
        /// </summary>
        [CampoApp()]
        public bool MostraEndereco { get; set; }
    }
}
