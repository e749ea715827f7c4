/*
 * Records one approval action on a Pedido: the Usuario who acted, a justification text and the
 * resulting status as a Valor reference, with every key required.
 */
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Pedidos
{
    public class PedidoAprovacao : BaseEntidade
    {
        public int IdPedido { get; set; }
        [ForeignKey("IdPedido")]
        public virtual Pedido Pedido { get; set; }

        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public string Justificativa { get; set; }

        public int IdTipoStatusPedido { get; set; }
        [ForeignKey("IdTipoStatusPedido")]
        public virtual Valor TipoStatusPedido { get; set; }
    }
}
