/*
 * Join row that links a Material to a Bandeira. Both keys are required ints, and no unique rule on
 * the pair is declared, so the same link may be stored twice.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MaterialBandeira : BaseEntidade
    {
        public int IdMaterial { get; set; }

        [ForeignKey("IdMaterial")]
        public virtual Material Material { get; set; }

        public int IdBandeira { get; set; }

        [ForeignKey("IdBandeira")]
        public virtual Bandeira Bandeira { get; set; }
    }
}
