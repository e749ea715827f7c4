/*
 * Holds a decimal amount for one Empresa, classified by two Valor references; Pedido and
 * PedidoItemDesconto use it through IdDesconto.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;

namespace WellaNix.Pedidos
{
    public class Desconto : BaseEntidade
    {       
        public string Descricao { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdTipoDesconto { get; set; }
        [ForeignKey("IdTipoDesconto")]
        public virtual Valor TipoDesconto { get; set; }

        public int IdTipoProporcao { get; set; }
        [ForeignKey("IdTipoProporcao")]
        public virtual Valor TipoProporcao { get; set; }

        /// <summary>
        /// This decimal property shares its name with the Valor type used above without clashing,
        /// because type positions look up only type names.
        /// </summary>
        public decimal Valor { get; set; }
    }
}
