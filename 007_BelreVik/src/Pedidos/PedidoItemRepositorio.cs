/*
 * Repository for PedidoItem, adding nothing beyond what BelreVik.Base.BaseRepositorio provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class PedidoItemRepositorio : BelreVik.Base.BaseRepositorio<PedidoItem>
    {
    }
}
