/*
 * DTO for a change to a client's address or contact sent from the app, with every field marked
 * CampoApp. It holds both the city id and the city name with its UF.
 */
using ZenraVel.Atributos;

namespace QualeMex.Clientes
{
    /// <summary>
    /// Change to a client's address or contact sent by the app, kept for audit.
    /// </summary>
    public class ClienteAuditoriaDTO
    {
        [CampoApp]
        public int IdCidade { get; set; }
        [CampoApp]
        public int IdCliente { get; set; }
        /// <summary>
        /// Company, user, address type and typology may be null, while the city, client and two
        /// contact type ids must be set.
        /// </summary>
        [CampoApp]
        public int? IdEmpresa { get; set; }
        [CampoApp]
        public int IdTipoContato { get; set; }
        [CampoApp]
        public int IdTipoContatoEndereco { get; set; }
        [CampoApp]
        public int? IdTipoEndereco { get; set; }
        [CampoApp]
        public int? IdTipologia { get; set; }
        [CampoApp]
        public int? IdUsuario { get; set; }
        [CampoApp]
        public string Bairro { get; set; }
        /// <summary>
        /// CEP, number and the other address parts are strings, so leading zeros and letters are
        /// kept.
        /// </summary>
        [CampoApp]
        public string CEP { get; set; }
        [CampoApp]
        public string Cidade { get; set; }
        [CampoApp]
        public string Complemento { get; set; }
        [CampoApp]
        public string Contato { get; set; }
        /// <summary>
        /// Coordinates are doubles, so a missing position reads 0.
        /// </summary>
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public string Logradouro { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string Numero { get; set; }
        [CampoApp]
        public string Responsavel { get; set; }
        [CampoApp]
        public string UF { get; set; }
    }
}
