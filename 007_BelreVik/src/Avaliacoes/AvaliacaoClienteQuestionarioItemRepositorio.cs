/*
 * Repository for the fully qualified WellaNix.Avaliacoes.AvaliacaoClienteQuestionarioItem, adding
 * no members.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;


namespace BelreVik.Avaliacoes
{
    public class AvaliacaoClienteQuestionarioItemRepositorio : BaseRepositorio<WellaNix.Avaliacoes.AvaliacaoClienteQuestionarioItem>
    {

    }
}
