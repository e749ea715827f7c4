/*
 * Declares a repository for ClienteGrupoProduto entities that adds no members to BaseRepositorio.
 */
using BelreVik.Base;
using WellaNix.Clientes;
using SydeRo;
using QualeMex.Clientes;

namespace BelreVik.Clientes
{
    public class ClienteGrupoProdutoRepositorio : BaseRepositorio<ClienteGrupoProduto>
    {
    }
}
