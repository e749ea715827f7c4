/*
 * Records one activity in a lead's history: type, status flags, scheduled and done dates, colour,
 * location, and the device data captured with it.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Leads
{
    public class HistoricoLeadDTO : BaseDTO
    {
        [CampoApp()]
        public int IdLead { get; set; }

        [CampoApp()]
        public string Descricao { get; set; }

        [CampoApp()]
        public int IdTipoAtividadeLead { get; set; }

        [CampoApp()]
        public string TipoAtividadeLead { get; set; }

        [CampoApp()]
        public string IconeTipoAtividadeLead { get; set; }

        /// <summary>
        /// Realizado, Atrasado and Agendado are independent booleans, so nothing here stops several
        /// of them, or none, from being true.
        /// </summary>
        [CampoApp()]
        public bool Realizado { get; set; }

        [CampoApp()]
        public bool Atrasado { get; set; }

        [CampoApp()]
        public bool Agendado { get; set; }

        /// <summary>
        /// The date carries CampoApp but the matching hour does not; the same holds for
        /// DataRealizacao and HoraRealizacao.
        /// </summary>
        [CampoApp()]
        public string DataAgendamento { get; set; }
        public string HoraAgendamento { get; set; }

        [CampoApp()]
        public string DataRealizacao { get; set; }
        public string HoraRealizacao { get; set; }

        [CampoApp()]
        public string Cor { get; set; }

        /// <summary>
        /// Latitude and Longitude default to 0. GPS is a separate flag, so a 0,0 position cannot be
        /// told apart from one left unset by looking at the coordinates alone.
        /// </summary>
        [CampoApp()]
        public double Latitude { get; set; }

        [CampoApp()]
        public double Longitude { get; set; }

        [CampoApp()]
        public bool GPS { get; set; }

        /// <summary>
        /// These ids are nullable and, like the device fields below, are not marked CampoApp.
        /// </summary>
        public int? IdUsuario { get; set; }
        public int? IdJsonRetorno { get; set; }
        public string GUID { get; set; }

        //informações adicionais
        public string Bateria { get; set; }
        public string Rede { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        public string VersaoApp { get; set; }
        public string VersaoSOAparelho { get; set; }
    }
}
