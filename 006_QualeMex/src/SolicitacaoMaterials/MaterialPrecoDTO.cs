/*
 * Price band for a material: minimum, maximum and ideal decimal values keyed by IdMaterial.
 */
namespace QualeMex.SolicitacaoMaterials
{
   public class MaterialPrecoDTO : QualeMex.Base.BaseDTO
    {
        public int IdMaterial { get; set; }
        public decimal ValorMinimo { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorIdeal { get; set; }
    }
}
