/*
 * A client request model that mirrors the registration fields but carries no validation
 * attributes. It adds a nested prospecting visit plus address, contact and commercial-reference
 * lists.
 */
using QualeMex.Base;
using QualeMex.Global;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Clientes
{
    public class ClienteRequisicaoDTO : BaseDTO
    { 

        /// <summary>
        /// Nothing here marks Nome, CNPJ or Codigo as required, so a request may arrive with them
        /// null.
        /// </summary>
        public string Nome { get; set; }

        public string RazaoSocial { get; set; }

        public string CNPJ { get; set; }

        public string InscricaoEstadual { get; set; }

        public string InscricaoMunicipal { get; set; }

        public int? IdTipoRegime { get; set; }

        public string Concorrente { get; set; }

        public string Reponsavel { get; set; }

        public int? IdSegmento { get; set; }

        public int? IdTipologia { get; set; }

        public int? IdHunter { get; set; }

        public int IdEmpresa { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string Codigo { get; set; }

        public string Logo { get; set; }

        public int? IdTipoCliente { get; set; }

        /// <summary>
        /// A nested visit, whose own questionnaire and item lists complete the tree.
        /// </summary>
        public ClienteProspeccaoDTO ClienteProspeccao { get; set; }

        /// <summary>
        /// These lists stay null when they are absent from the input.
        /// </summary>
        public List<EnderecoDTO> ListaEndereco { get; set; }

        public List<ContatoDTO> ListaContato { get; set; }

        public List<ReferenciaComercialDTO> ListaReferenciaComercial { get; set; }
    }
}
