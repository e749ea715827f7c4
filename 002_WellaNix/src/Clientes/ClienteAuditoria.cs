/*
 * Entity for one audit row about a client, copying address, position, classification and contact
 * values together with the user and company.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Clientes
{
    /// <summary>
    /// A change to a client's data recorded for audit.
    /// </summary>
    public class ClienteAuditoria : BaseEntidade
    {
        /// <summary>
        /// User and company are optional, while IdCliente is required.
        /// </summary>
        public int? IdUsuario { get; set; }
        public int IdCliente { get; set; }
        public int? IdEmpresa { get; set; }
        public int? IdTipologia { get; set; }
        public string Responsavel { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string CEP { get; set; }
        /// <summary>
        /// Keeps IdCidade as well as city and UF text; the two are not tied to each other here.
        /// </summary>
        public int IdCidade { get; set; }
        public int? IdTipoEndereco { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Holds one contact value, with IdTipoContato and IdTipoContatoEndereco as its required
        /// type ids.
        /// </summary>
        public string Contato { get; set; }
        public int IdTipoContato { get; set; }
        public int IdTipoContatoEndereco { get; set; }
    }
}
