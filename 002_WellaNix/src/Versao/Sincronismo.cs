/*
 * Entity recording one Sincronismo report sent from a Usuario's device. It holds app version,
 * device identity, battery, network, memory and installed-apps strings, along with a GPS flag,
 * coordinates and a send date. It also links to an optional TipoSincronismo from Valor and a
 * required JsonRetorno.
 */
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Versao
{
    public class Sincronismo : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        public string VersaoApp { get; set; }
        public string NomeAparelho { get; set; }
        /// <summary>
        /// Device fields such as ImeiPrimario, StatusBateria and MemoriaDisponivel are strings, so
        /// values are stored as received, with no numeric checks.
        /// </summary>
        public string NumeroAparelho { get; set; }
        public string VersaoSOAparelho { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a report that never sets a position
        /// stores 0 for both.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string MemoriaDisponivel { get; set; }
        public string MemoriaTotal { get; set; }
        public string AppsInstalados { get; set; }

        public int? IdTipoSincronismo { get; set; }
        [ForeignKey("IdTipoSincronismo")]
        public virtual Valor TipoSincronismo { get; set; }
        /// <summary>
        /// DataEnvio is a required DateTime, and an unset value defaults to DateTime.MinValue.
        /// </summary>
        public DateTime DataEnvio { get; set; }

        public bool GPS { get; set; }
        public string Modelo { get; set; }
        public string TempoAtivo { get; set; }
    }
}
