/*
 * Describes a file attached to a lead, with its uploader, GUID, name, content field, note and
 * extension, each marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class LeadArquivoDTO : BaseDTO
    {
        [CampoApp()]
        public int IdLead { get; set; }

        [CampoApp()]
        public int IdUsuario { get; set; }

        [CampoApp()]
        public string GUID { get; set; }

        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public string Arquivo { get; set; }

        [CampoApp()]
        public string Observacao { get; set; }

        [CampoApp()]
        public string Usuario { get; set; }

        /// <summary>
        /// Extensao is stored apart from Nome and Arquivo, so nothing here keeps them consistent.
        /// </summary>
        [CampoApp()]
        public string Extensao { get; set; }
    }
}
