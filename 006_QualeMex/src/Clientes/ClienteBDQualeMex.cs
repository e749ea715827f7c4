/*
 * A flat client row combining identity, coordinates, phone, distance, tipologia, segment and one
 * address, with every property tagged CampoApp.
 */
using QualeMex.Global;

using System.ComponentModel.DataAnnotations;
using ZenraVel.Atributos;

namespace QualeMex.Clientes
{
    public class ClienteBDQualeMex
    {
        [CampoApp]
        public int Id { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string RazaoSocial { get; set; }

        [CampoApp]
        public string CNPJ { get; set; }

        /// <summary>
        /// The coordinates are non-nullable doubles, so a missing value reads as 0.0 and looks like
        /// a real point instead of absent.
        /// </summary>
        [CampoApp]
        public double Latitude { get; set; }

        [CampoApp]
        public double Longitude { get; set; }

        [CampoApp]
        public string Telefone { get; set; }

        /// <summary>
        /// Distance is held as text, unlike the double coordinates, so any numeric use needs
        /// parsing first.
        /// </summary>
        [CampoApp]
        public string Distancia { get; set; }

        [CampoApp]
        public string Tipologia { get; set; }

        [CampoApp]
        public string Segmento { get; set; }

        [CampoApp]
        public string Logradouro { get; set; }

        [CampoApp]
        public string Numero { get; set; }

        [CampoApp]
        public string Complemento { get; set; }

        [CampoApp]
        public string Bairro { get; set; }

        [CampoApp]
        public string CEP { get; set; }

        /// <summary>
        /// This is a plain int, so an unset address type reads as 0 rather than null.
        /// </summary>
        [CampoApp]
        public int IdTipoEndereco { get; set; }

        [CampoApp]
        public string Cidade { get; set; }

        [CampoApp]
        public string UF { get; set; }

    }
}
