/*
 * Record of one user's shift status under a client for a DataReferencia.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class PainelPontoSetorDTO
    {      
        public int IdUsuario { get; set; }
        public string NomeUsuario { get; set; }
        public string Cliente { get; set; }
        public int IdCliente { get; set; }
        public int QtdeUsuarioCliente { get; set; }
        public string DataReferencia { get; set; }
        public string Turno { get; set; }
        public string IniciouTurno { get; set; }
        /// <summary>
        /// AderenciaGPS is an int while AderenciaTurno is a string, so the two values can't be
        /// compared without converting one of them.
        /// </summary>
        public int AderenciaGPS { get; set; }
        public string AderenciaTurno { get; set; }
        public string HoraApontamento { get; set; }
    }
}
