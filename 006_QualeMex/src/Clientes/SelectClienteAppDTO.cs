/*
 * A client row for app selection lists, with the address flattened into a single Endereco string
 * and the distance held as text.
 */
using ZenraVel.Atributos;


namespace QualeMex.Clientes
{
    public class SelectClienteAppDTO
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
        public string Endereco { get; set; }
        [CampoApp]
        public string Distancia { get; set; }
        [CampoApp]
        public string Rede { get; set; }
        [CampoApp]
        public string Bandeira { get; set; }
        /// <summary>
        /// IdTipoCliente is a plain int, so an unknown type reads as 0, while TipoCliente carries
        /// the type's name.
        /// </summary>
        [CampoApp]
        public int IdTipoCliente { get; set; }
        [CampoApp]
        public string TipoCliente { get; set; }
    }
}
