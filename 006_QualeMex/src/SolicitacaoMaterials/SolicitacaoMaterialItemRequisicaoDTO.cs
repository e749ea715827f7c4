/*
 * Line type with the same fields as SolicitacaoMaterialItemDTO: parent request, material, optional
 * price id, value, quantity and observation.
 */
using ZenraVel.Atributos;

namespace QualeMex.SolicitacaoMaterials
{
    public class SolicitacaoMaterialItemRequisicaoDTO : QualeMex.Base.BaseDTO
    {
        public int IdSolicitacaoMaterial { get; set; }
        public int IdMaterial { get; set; }
        public int? IdMaterialPreco { get; set; }
        public decimal Valor { get; set; }
        public int Quantidade { get; set; }
        public string Observacao { get; set; }
    }
}
