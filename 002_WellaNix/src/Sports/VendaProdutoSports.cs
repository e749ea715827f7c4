/*
 * Line entity tying one ProdutoSports to one VendaSports with its price, quantity and total.
 */
using WellaNix.Base;
using WellaNix.Pedidos;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class VendaProdutoSports : BaseEntidade
    {

        public int IdVendaSports { get; set; }

        [ForeignKey("IdVendaSports")]
        public virtual VendaSports VendaSports { get; set; }

        public int IdProdutoSports { get; set; }

        [ForeignKey("IdProdutoSports")]
        public virtual ProdutoSports ProdutoSports { get; set; }

        public decimal ValorUnitario { get; set; }
        public int Quantidade { get; set; }
        /// <summary>
        /// Stored, not computed: 3 units at 10.00 give 30.00 only if the caller writes it.
        /// </summary>
        public decimal ValorTotal { get; set; }

        public bool Plano { get; set; }
    }
}
