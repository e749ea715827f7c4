/*
 * Describes an activity type with its name, a linked id and an icon, each marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class TipoAtividadeLeadDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public int IdAtividadeLead { get; set; }

        [CampoApp()]
        public string Icone { get; set; }
    }
}
