/*
 * Holds a lead origin type's name and an IdTipoOrigemLead, both marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class TipoOrigemLeadDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public int IdTipoOrigemLead { get; set; }
    }
}
