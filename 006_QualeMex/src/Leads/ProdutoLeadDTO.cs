/*
 * Describes a product with its description, type, price, address, coordinates and an
 * address-visibility flag, all marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class ProdutoLeadDTO : BaseDTO
    {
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
        /// Latitude and Longitude default to 0 when they are not set.
        /// </summary>
        [CampoApp()]
        public double Latitude { get; set; }

        [CampoApp()]
        public double Longitude { get; set; }

        [CampoApp()]
        public bool MostraEndereco { get; set; }
    }
}
