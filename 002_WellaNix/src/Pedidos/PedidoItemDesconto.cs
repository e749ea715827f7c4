/*
 * Links a PedidoItem to a Desconto; IdDesconto is nullable, so a row can exist for an item with no
 * Desconto attached.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class PedidoItemDesconto : BaseEntidade
    {
        public int IdPedidoItem { get; set; }
        [ForeignKey("IdPedidoItem")]
        public virtual PedidoItem PedidoItem { get; set; }

        public int? IdDesconto { get; set; }
        [ForeignKey("IdDesconto")]
        public virtual Desconto Desconto { get; set; }
    }
}
