/*
 * Gives a Quadra one day-of-week and time window; several rows can give one Quadra several
 * windows.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class QuadraCargaHoraria : BaseEntidade
    {

        public int IdQuadra { get; set; }

        [ForeignKey("IdQuadra")]
        public virtual Quadra Quadra { get; set; }
        /// <summary>
        /// Plain int; no range is enforced.
        /// </summary>
        public int DiaSemana { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }


    }
}
