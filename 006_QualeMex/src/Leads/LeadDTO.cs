/*
 * Holds a lead: contact details, phase and origin, colour, schedule flag, an inactivity count,
 * owner ids, the device data it was sent from, and extra fields such as code, responsible person
 * and product option.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Leads
{
    public class LeadDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public string Telefone { get; set; }

        [CampoApp()]
        public string Email { get; set; }

        [CampoApp()]
        public string Mensagem { get; set; }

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
        public string GUID { get; set; }

        [CampoApp()]
        public string Cor { get; set; }

        [CampoApp()]
        public bool Agenda { get; set; }

        /// <summary>
        /// DiasSemInteracao is stored as given, not computed from UltimaAtividade in this class.
        /// </summary>
        [CampoApp()]
        public int DiasSemInteracao { get; set; }

        /// <summary>
        /// DataReferencia is a string, whereas UltimaAtividade is a nullable DateTime.
        /// </summary>
        [CampoApp()]
        public string DataReferencia { get; set; }

        /// <summary>
        /// From here on, no property carries CampoApp.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }

        //informações adicionais
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }

        public DateTime? UltimaAtividade { get; set; }

        public string Codigo { get; set; }

        public string Responsavel { get; set; }

        public string OpcaoProduto { get; set; }

        /// <summary>
        /// LeadWeb is a plain bool that defaults to false.
        /// </summary>
        public bool LeadWeb { get; set; }
    }
}
