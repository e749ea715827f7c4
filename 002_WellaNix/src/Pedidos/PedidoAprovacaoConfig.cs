/*
 * Pairs two Cargo rows, CargoDe and CargoPara; because both navigations share the Cargo type, the
 * attributes are what bind each one to its own key.
 */
using WellaNix.Base;
using WellaNix.Cargos;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Pedidos
{
    public class PedidoAprovacaoConfig : BaseEntidade
    {
        public int IdCargoDe { get; set; }
        [ForeignKey("IdCargoDe")]
        public virtual Cargo CargoDe { get; set; }

        public int IdCargoPara { get; set; }
        [ForeignKey("IdCargoPara")]
        public virtual Cargo CargoPara { get; set; }
    }
}
