/*
 * Material together with its price data: an ideal value, the available quantity and a
 * MaterialPreco id. Every property except IdCategoriaMaterial carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
  public class MaterialDTO:QualeMex.Base.BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp] 
        public string Nome { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public decimal ValorIdeal { get; set; }
        [CampoApp]
        public int QtdeDisponivel { get; set; }
        [CampoApp]
        public int IdMaterialPreco { get; set; }
        /// <summary>
        /// Nullable, so a material may have no category.
        /// </summary>
        public int? IdCategoriaMaterial { get; set; }


    }
}
