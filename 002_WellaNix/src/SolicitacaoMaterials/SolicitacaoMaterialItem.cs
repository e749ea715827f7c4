/*
 * One material line of a SolicitacaoMaterial, holding the Material, an optional MaterialPreco, an
 * amount and a quantity.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SolicitacaoMaterialItem : BaseEntidade
    {
        public int IdSolicitacaoMaterial { get; set; }

        [ForeignKey("IdSolicitacaoMaterial")]
        public virtual SolicitacaoMaterial SolicitacaoMaterial { get; set; }

        public int IdMaterial { get; set; }

        [ForeignKey("IdMaterial")]
        public virtual Material Material { get; set; }

        public int? IdMaterialPreco { get; set; }

        [ForeignKey("IdMaterialPreco")]
        public virtual MaterialPreco MaterialPreco { get; set; }

        /// <summary>
        /// This decimal Valor is not the Valor type from Global, which this file does not import,
        /// and it is stored apart from the linked MaterialPreco values.
        /// </summary>
        public decimal Valor { get; set; }

        public int Quantidade { get; set; }

        public string Observacao { get; set; }
    }
}
