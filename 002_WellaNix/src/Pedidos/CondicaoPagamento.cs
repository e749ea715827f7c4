/*
 * Combines, for one Empresa, a required FormaPagamento and TipoPagamento with optional Faturamento
 * and Familia links; Pedido requires one through IdCondicaoPagamento.
 */
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Produtos;

namespace WellaNix.Pedidos
{
    public class CondicaoPagamento : BaseEntidade
    {       
        public string Codigo { get; set; }

        public int IdFormaPagamento { get; set; }
        [ForeignKey("IdFormaPagamento")]
        public virtual FormaPagamento FormaPagamento { get; set; }

        public int IdTipoPagamento { get; set; }
        /// <summary>
        /// TipoPagamento points to a Valor row; the attribute names IdTipoPagamento as its key
        /// because that name doesn't follow the navigation-plus-Id convention.
        /// </summary>
        [ForeignKey("IdTipoPagamento")]
        public virtual Valor TipoPagamento { get; set; }

        public int? IdFaturamento { get; set; }
        [ForeignKey("IdFaturamento")]
        public virtual Faturamento Faturamento { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int? IdFamilia { get; set; }
        [ForeignKey("IdFamilia")]
        public virtual Familia Familia { get; set; }
    }
}
