/*
 * Repository for Erro that adds nothing to the inherited BaseRepositorio members.
 */
using WellaNix.Erros;
using BelreVik.Base;

namespace BelreVik.Erros
{
    public class ErroRepositorio : BaseRepositorio<Erro>
    {
    }
}
