/*
 * Status record with request id, description, type id and colour, without the
 * TipoStatusSolicitacao text or CampoApp marks.
 */
namespace QualeMex.SolicitacaoMaterials
{
    public class StatusSolicitacaoMaterialRequisicaoDTO : QualeMex.Base.BaseDTO
    {
        public int IdSolicitacaoMaterial { get; set; }
        public string Descricao { get; set; }
        public int IdTipoStatusSolicitacao { get; set; }
        public string Cor { get; set; }
    }
}
