/*
 * Repository for AlunoPlanoSports with no members of its own; it relies entirely on
 * BaseRepositorio.
 */
using BelreVik.Base;
using WellaNix.Clientes;
using SydeRo;
using WellaNix.Sports;

namespace BelreVik.Sports
{
    public class AlunoPlanoSportsRepositorio : BaseRepositorio<AlunoPlanoSports>
    {
       
    }
}
