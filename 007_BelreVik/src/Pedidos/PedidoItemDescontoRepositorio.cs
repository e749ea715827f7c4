/*
 * Repository for PedidoItemDesconto, adding nothing beyond what BelreVik.Base.BaseRepositorio
 * provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class PedidoItemDescontoRepositorio : BelreVik.Base.BaseRepositorio<PedidoItemDesconto>
    {
    }
}
