/*
 * A postal address. Street, number, complement, district and CEP are marked CampoApp. City id and
 * name, state, optional address type, coordinates and optional company id come after them without
 * it.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class EnderecoDTO : BaseDTO
    {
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
        public int IdCidade { get; set; }
        public int? IdTipoEndereco { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        /// <summary>
        /// Non-nullable doubles, so an address without coordinates reads as 0, 0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int? IdEmpresa { get; set; }        
    }
}
