/*
 * Adds nothing to the inherited BaseRepositorio persistence for Sincronismo.
 */
using WellaNix.Versao;
using BelreVik.Base;

namespace BelreVik.Versao
{
    public class SincronismoRepositorio : BaseRepositorio<Sincronismo>
    {

    }
}
