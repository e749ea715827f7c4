/*
 * Repository for RespostaMidiaEPIQuestionarioResposta that adds nothing to the inherited
 * BaseRepositorio members.
 */
using WellaNix.EPIs;
using BelreVik.Base;

namespace BelreVik.EPIs
{
    public class RespostaMidiaEPIQuestionarioRespostaRepositorio : BaseRepositorio<RespostaMidiaEPIQuestionarioResposta>
    {
    }
}
