/*
 * Status of a material request: request id, description, status type id and text, and a colour
 * string, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
    public class StatusSolicitacaoMaterialDTO:QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdSolicitacaoMaterial { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdTipoStatusSolicitacao { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        [CampoApp]
        public string TipoStatusSolicitacao { get; set; }
    }
}
