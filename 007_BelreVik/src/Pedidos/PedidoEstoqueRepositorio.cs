/*
 * Repository for PedidoEstoque, adding nothing beyond what BelreVik.Base.BaseRepositorio provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class PedidoEstoqueRepositorio : BelreVik.Base.BaseRepositorio<PedidoEstoque>
    {
    }
}
