/*
 * Repository for AvaliacaoImovelClienteQuestionario that declares no members of its own.
 */
using WellaNix.AvaliacaoImovels;
using BelreVik.Base;

namespace BelreVik.AvaliacaoImovels
{
    public class AvaliacaoImovelClienteQuestionarioRepositorio : BaseRepositorio<AvaliacaoImovelClienteQuestionario>
    {

    }
}
