/*
 * Repository for Imposto, adding nothing beyond what BelreVik.Base.BaseRepositorio provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class ImpostoRepositorio : BelreVik.Base.BaseRepositorio<Imposto>
    {
    }
}
