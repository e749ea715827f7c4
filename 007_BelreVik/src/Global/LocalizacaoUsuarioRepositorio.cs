/*
 * Gives LocalizacaoUsuarioNovo the inherited generic repository operations and declares no members
 * of its own.
 */
using WellaNix.Global;
using BelreVik.Base;

namespace BelreVik.Global
{
    public class LocalizacaoUsuarioRepositorio : BaseRepositorio<LocalizacaoUsuarioNovo>
    {
    }
}
