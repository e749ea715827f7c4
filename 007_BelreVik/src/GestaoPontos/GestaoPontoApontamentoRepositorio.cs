/*
 * Gives GestaoPontoApontamento the inherited generic repository operations and adds no members of
 * its own.
 */
using WellaNix.GestaoPontos;
using BelreVik.Base;

namespace BelreVik.GestaoPontos
{
    public class GestaoPontoApontamentoRepositorio : BaseRepositorio<GestaoPontoApontamento>
    {
    }
}
