/*
 * A court's hours: the court id, a single weekday number and also an array of weekday ids, the
 * weekday name, and start and end times as text.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class QuadraCargaHorariaDTO : BaseDTO
    {
        public int IdQuadra { get; set; }


        public int DiaSemana { get; set; }
        public int[] IdDiaSemana { get; set; }

        public string NomeDiaSemana { get; set; }

        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
    }
}
