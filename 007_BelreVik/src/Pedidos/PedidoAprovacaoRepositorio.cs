/*
 * Repository for PedidoAprovacao, adding nothing beyond what BelreVik.Base.BaseRepositorio
 * provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class PedidoAprovacaoRepositorio : BelreVik.Base.BaseRepositorio<PedidoAprovacao>
    {
    }
}
