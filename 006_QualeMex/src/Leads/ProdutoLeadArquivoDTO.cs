/*
 * Describes a file attached to a product lead. It has the same shape as LeadArquivoDTO, except
 * that it links to IdProdutoLead instead of IdLead.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class ProdutoLeadArquivoDTO : BaseDTO
    {
        [CampoApp()]
        public int IdProdutoLead { get; set; }

        [CampoApp()]
        public int IdUsuario { get; set; }

        [CampoApp()]
        public string GUID { get; set; }

        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public string Arquivo { get; set; }

        [CampoApp()]
        public string Observacao { get; set; }

        [CampoApp()]
        public string Usuario { get; set; }

        /// <summary>
        /// Extensao is kept apart from Nome and Arquivo.
        /// </summary>
        [CampoApp()]
        public string Extensao { get; set; }
    }
}
