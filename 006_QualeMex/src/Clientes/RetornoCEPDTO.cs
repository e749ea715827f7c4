/*
 * A lookup result keyed by CEP, with locality, UF and code fields held as strings and tagged
 * CampoApp, plus a retorno flag.
 */
using ZenraVel.Atributos;

namespace QualeMex.Clientes
{
    public class RetornoCEPDTO
    {
        [CampoApp]
        public string CEP { get; set; }
        [CampoApp]
        public string Logradouro { get; set; }
        [CampoApp]
        public string Complemento { get; set; }
        [CampoApp]
        public string Bairro { get; set; }
        [CampoApp]
        public string Localidade { get; set; }
        [CampoApp]
        public string UF { get; set; }
        [CampoApp]
        public string IBGE { get; set; }
        [CampoApp]
        public string GIA { get; set; }
        [CampoApp]
        public string DDD { get; set; }
        [CampoApp]
        public string SIAFI { get; set; }
        /// <summary>
        /// The only untagged member. It stays false unless whatever fills this object sets it.
        /// </summary>
        public bool retorno { get; set; }
    }

}
