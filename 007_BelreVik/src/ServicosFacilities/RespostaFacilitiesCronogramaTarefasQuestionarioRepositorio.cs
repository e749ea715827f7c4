/*
 * Adds no members; all of its behaviour comes from BaseRepositorio for its entity type.
 */
using BelreVik.Base;
using WellaNix.ServicosFacilities;

namespace BelreVik.ServicosFacilities
{
    public class RespostaFacilitiesCronogramaTarefasQuestionarioRepositorio : BaseRepositorio<RespostaFacilitiesCronogramaTarefasQuestionario>
    {

    }
}
