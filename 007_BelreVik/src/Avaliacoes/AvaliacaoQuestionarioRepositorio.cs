/*
 * Repository typed on AvaliacaoClienteQuestionario, the entity that
 * AvaliacaoClienteQuestionarioRepositorio also uses.
 */
using WellaNix.Avaliacoes;
using BelreVik.Base;

namespace BelreVik.Avaliacoes
{
    public class AvaliacaoQuestionarioRepositorio : BaseRepositorio<WellaNix.Avaliacoes.AvaliacaoClienteQuestionario>
    {

    }
}
