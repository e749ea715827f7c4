/*
 * Holds a scheduled lead activity, combining the lead's contact details, phase and origin with the
 * activity's type, description and scheduled date.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class HistoricoLeadAgendadoDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public string Telefone { get; set; }

        [CampoApp()]
        public string Email { get; set; }

        [CampoApp()]
        public string Mensagem { get; set; }

        /// <summary>
        /// Each type is stored twice, as an id and as a display name, and origin and activity also
        /// carry an icon. Nothing here keeps each id and its name in agreement.
        /// </summary>
        [CampoApp()]
        public int IdTipoFaseLead { get; set; }

        [CampoApp()]
        public string TipoFaseLead { get; set; }

        [CampoApp()]
        public int IdTipoOrigemLead { get; set; }

        [CampoApp()]
        public string TipoOrigemLead { get; set; }

        [CampoApp()]
        public string IconeTipoOrigemLead { get; set; }

        [CampoApp()]
        public string Descricao { get; set; }

        [CampoApp()]
        public int IdTipoAtividadeLead { get; set; }

        [CampoApp()]
        public string TipoAtividadeLead { get; set; }

        [CampoApp()]
        public string IconeTipoAtividadeLead { get; set; }

        /// <summary>
        /// The date is a string, so any format checking happens elsewhere.
        /// </summary>
        [CampoApp()]
        public string DataAgendamento { get; set; }
    }
}
