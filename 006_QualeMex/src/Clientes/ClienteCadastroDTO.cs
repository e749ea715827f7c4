/*
 * An input model for registering a client. Three fields are marked Required for data-annotation
 * validation, and the optional ids are nullable ints. One address, a contact list, address links
 * and social network data hang off it.
 */
using QualeMex.Global;
using QualeMex.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Clientes
{
    public class ClienteCadastroDTO : BaseDTO
    {  
        /// <summary>
        /// Required fails on null and, by default, on empty or whitespace-only strings, and it
        /// reports the message given here.
        /// </summary>
        [Required(ErrorMessage = "O campo Nome é obrigatório")]
        public string Nome { get; set; }

        public string RazaoSocial { get; set; }

        [Required(ErrorMessage = "O campo CNPJ é obrigatório")]
        public string CNPJ { get; set; }

        public string InscricaoEstadual { get; set; }

        public string InscricaoMunicipal { get; set; }

        public int? IdTipoRegime { get; set; }

        public string Concorrente { get; set; }

        public string Reponsavel { get; set; }

        public int? IdSegmento { get; set; }

        public int? IdTipologia { get; set; }

        public int? IdHunter { get; set; }

        /// <summary>
        /// IdEmpresa and IdJsonRetorno are plain ints, so an omitted value becomes 0 and still
        /// passes validation.
        /// </summary>
        public int IdEmpresa { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        [Required(ErrorMessage = "O campo Código é obrigatório")]
        public string Codigo { get; set; }

        public string Logo { get; set; }

        public int? IdTipoCliente { get; set; }

        public int? IdBandeira { get; set; }

        public int IdJsonRetorno { get; set; }

        /// <summary>
        /// This holds a single address, while ListaClienteEndereco holds link records; both are
        /// null unless set.
        /// </summary>
        public EnderecoDTO Endereco { get; set; }

        public List<ContatoDTO> ListaContato { get; set; }

        public virtual List<ClienteEnderecoDTO> ListaClienteEndereco { get; set; }

        public virtual ClienteRedeSocialDTO ClienteRedeSocial { get; set; }

        public string GUID { get; set; }
    }
}
