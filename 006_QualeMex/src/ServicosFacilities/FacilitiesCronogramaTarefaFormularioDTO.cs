/*
 * Link record derived from BaseDTO that ties one IdFacilitiesCronogramaTarefa to one IdFormulario,
 * both marked CampoApp.
 */
using ZenraVel.Atributos;
using QualeMex.Base;

namespace QualeMex.ServicosFacilities
{
    public class FacilitiesCronogramaTarefaFormularioDTO : BaseDTO
    {
        [CampoApp]
        public int IdFacilitiesCronogramaTarefa { get; set; }
        [CampoApp]
        public int IdFormulario { get; set; }
    }
}
