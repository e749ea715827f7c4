/*
 * Repository for AvaliacaoCliente that declares no members of its own.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;


namespace BelreVik.Avaliacoes
{
    public class AvaliacaoClienteRepositorio : BaseRepositorio<AvaliacaoCliente>
    {

    }
}
