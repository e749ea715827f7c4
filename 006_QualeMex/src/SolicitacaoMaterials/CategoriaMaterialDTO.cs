/*
 * Material category with code, name and description.
 */
namespace QualeMex.SolicitacaoMaterials
{
    public class CategoriaMaterialDTO : QualeMex.Base.BaseDTO
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
