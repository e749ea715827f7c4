/*
 * Declares a repository for ClienteContato entities that adds no members to BaseRepositorio.
 */
using BelreVik.Base;
using SydeRo;
using WellaNix.Clientes;

namespace BelreVik.Clientes
{
    public class ClienteContatoRepositorio : BaseRepositorio<ClienteContato>
    {
    }
}
