/*
 * A branch of a company with code, name, abbreviation, description and company id; all five carry
 * CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class FilialDTO : BaseDTO
    {
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Sigla { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
    }
}
