/*
 * One client stop on a route: client id, name and code, coordinates as doubles, an image, its
 * order and the full address. It does not inherit BaseDTO, so it has no Id or Ativo of its own.
 * Every property is marked CampoApp. RotaDTO holds these stops in ListaRotaCliente.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Roteirizacao
{
    public class RotaClienteDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public string NomeCliente { get; set; }
        [CampoApp]
        public string CodCliente { get; set; }
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public int Ordem { get; set; }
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
        [CampoApp]
        public string Cidade { get; set; }
        [CampoApp]
        public string UF { get; set; }
    }
}
