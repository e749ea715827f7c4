/*
 * One status entry for a required SolicitacaoMaterial, typed by a required Valor, with an
 * unbounded Varchar(MAX) Descricao and a Cor string. No uniqueness is declared on
 * IdSolicitacaoMaterial, so many entries may point to the same request.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class StatusSolicitacaoMaterial : BaseEntidade
    {
        public int IdSolicitacaoMaterial { get; set; }

        [ForeignKey("IdSolicitacaoMaterial")]
        public virtual SolicitacaoMaterial SolicitacaoMaterial { get; set; }

        [Column(TypeName = "Varchar(MAX)")]
        public string Descricao { get; set; }

        public int IdTipoStatusSolicitacao { get; set; }

        [ForeignKey("IdTipoStatusSolicitacao")]
        public virtual Valor TipoStatusSolicitacao { get; set; }

        public string Cor { get; set; }
    }
}
