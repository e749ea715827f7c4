/*
 * Declares a repository for ClienteAuditoria entities that adds no members to BaseRepositorio.
 */
using BelreVik.Base;
using SydeRo;
using WellaNix.Clientes;

namespace BelreVik.ClienteAuditorias
{
    public class ClienteAuditoriaRepositorio : BaseRepositorio<ClienteAuditoria>
    {
    }
}
