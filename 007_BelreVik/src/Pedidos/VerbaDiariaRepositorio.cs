/*
 * Repository for VerbaDiaria, adding nothing beyond what BelreVik.Base.BaseRepositorio provides.
 */
using WellaNix.Pedidos;

namespace BelreVik.Pedidos
{
    public class VerbaDiariaRepositorio : BelreVik.Base.BaseRepositorio<VerbaDiaria>
    {
    }
}
