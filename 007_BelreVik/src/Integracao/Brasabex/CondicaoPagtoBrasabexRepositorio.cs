using WellaNix.Integracao.Brasabex;
using BelreVik.Base;

namespace BelreVik.Integracao.Brasabex
{
    /// <summary>
    /// Stores CargaCondicaoPagtoBrasabex records using only the generic base repository operations.
    /// </summary>
    public class CondicaoPagtoBrasabexRepositorio : BaseRepositorio<CargaCondicaoPagtoBrasabex>
    {

    }
}
