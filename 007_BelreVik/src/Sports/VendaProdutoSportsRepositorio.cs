/*
 * Declares no members of its own and takes all its behaviour from BaseRepositorio for
 * VendaProdutoSports.
 */
using WellaNix.Sports;
using BelreVik.Base;

namespace BelreVik.Sports
{
    public class VendaProdutoSportsRepositorio : BaseRepositorio<VendaProdutoSports>
    {
    }
}
