/*
 * Join row linking a material to a media record by their ids.
 */
namespace QualeMex.SolicitacaoMaterials
{
    public class MaterialMidiaDTO : QualeMex.Base.BaseDTO
    {
        public int IdMaterial { get; set; }
        public int IdMidia { get; set; }
    }
}
