/*
 * Flat record with no logic that holds a DataReferencia, a Cargo and a Usuario with four
 * shift-time strings.
 */
namespace QualeMex.Relatorios
{
    public class EspelhoPontoDTO
    {
        public string DataReferencia { get; set; }
        public string Cargo { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// All four times are strings, so working out durations or order means parsing them first.
        /// </summary>
        public string HoraInicioTurno { get; set; }
        public string HoraInicioAlmoco { get; set; }
        public string HoraTerminoAlmoco { get; set; }
        public string HoraTerminoTurno { get; set; }
    }
}
