/*
 * Links a DivulgacaoProduto to one TipoDivulgacao value from Valor; several rows let one
 * DivulgacaoProduto carry several types.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class DivulgacaoProdutoTipoDivulgacao : BaseEntidade
    {
        public int IdDivulgacaoProduto { get; set; }
        [ForeignKey("IdDivulgacaoProduto")]
        public virtual DivulgacaoProduto DivulgacaoProduto { get; set; }

        public int IdTipoDivulgacao { get; set; }
        [ForeignKey("IdTipoDivulgacao")]
        public virtual Valor TipoDivulgacao { get; set; }
    }
}
