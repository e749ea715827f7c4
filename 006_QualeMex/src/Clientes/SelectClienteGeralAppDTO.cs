/*
 * A broader client row for the app. It adds logo, split address parts, flag, coordinates, city and
 * state to the selection fields.
 */
using ZenraVel.Atributos;


namespace QualeMex.Clientes
{
    public class SelectClienteGeralAppDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string RazaoSocial { get; set; }
        [CampoApp]
        public string CNPJ { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Logo { get; set; }
        [CampoApp]
        public string Endereco { get; set; }
        [CampoApp]
        public string Distancia { get; set; }
        [CampoApp]
        public string Rede { get; set; }
        [CampoApp]
        public string Logradouro { get; set; }
        [CampoApp]
        public string Numero { get; set; }
        [CampoApp]
        public string Bairro { get; set; }
        /// <summary>
        /// IdBandeira is a string here, unlike the int in ClienteDTO, so comparing the two needs a
        /// conversion.
        /// </summary>
        [CampoApp]
        public string IdBandeira { get; set; }
        [CampoApp]
        public string Bandeira { get; set; }
        /// <summary>
        /// The coordinates arrive as text, so numeric use needs parsing, and the decimal separator
        /// depends on the culture applied.
        /// </summary>
        [CampoApp]
        public string Latitude { get; set; }
        [CampoApp]
        public string Longitude { get; set; }
        [CampoApp]
        public string Cidade { get; set; }
        [CampoApp]
        public string Estado { get; set; }

    }
}
