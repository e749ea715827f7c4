/*
 * Declares the repository for AvaliacaoFacilitiesQuestionario, adding no members to those
 * inherited from BaseRepositorio.
 */
using SydeRo;
using WellaNix.Facilities;
using BelreVik.Base;

namespace BelreVik.Facilities
{
    public class AvaliacaoFacilitiesQuestionarioRepositorio : BaseRepositorio<AvaliacaoFacilitiesQuestionario>
    {

    }
}
