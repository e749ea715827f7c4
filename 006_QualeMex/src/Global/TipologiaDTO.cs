/*
 * A typology with name, description and company id, all marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class TipologiaDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
