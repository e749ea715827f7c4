/*
 * Request line with the material's id, name and image, a value, a quantity and an observation,
 * every property marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialItemAppDTO:QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdMaterial { get; set; }
        [CampoApp]
        public string Material { get; set; }
        [CampoApp]
        public string ImagemMaterial { get; set; }

        /// <summary>
        /// No line total is computed here; Valor and Quantidade stay separate.
        /// </summary>
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public int Quantidade { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
    }
}
