/*
 * Join row linking a material to a form by their ids.
 */
namespace QualeMex.SolicitacaoMaterials
{
    public class MaterialFormularioDTO : QualeMex.Base.BaseDTO
    {
        public int IdMaterial { get; set; }
        public int IdFormulario { get; set; }
    }
}
