/*
 * Declares a repository for ClienteProspeccao entities that adds no members to BaseRepositorio.
 */
using BelreVik.Base;
using SydeRo;
using WellaNix.Clientes;

namespace BelreVik.Clientes
{
    public class ClienteProspeccaoRepositorio : BaseRepositorio<ClienteProspeccao>
    {
    }
}
