/*
 * Holds only a lead phase type's name, marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class TipoFaseLeadDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }
    }
}
