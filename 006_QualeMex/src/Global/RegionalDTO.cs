/*
 * A regional with code, name, description, channel id and company id; only Codigo lacks CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class RegionalDTO : BaseDTO
    {
        public string Codigo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }        
        [CampoApp]
        public int IdCanal { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
