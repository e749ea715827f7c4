/*
 * Working-hours entry for a user: a single DiaSemana int, an int array IdDiaSemana, a day name,
 * and start and end times as strings.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Usuarios
{
    public class UsuarioCargaHorariaDTO : BaseDTO
    {
        public int Idusuario { get; set; }
        public int DiaSemana { get; set; }
        public int[] IdDiaSemana { get; set; }
        public string NomeDiaSemana { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }

    }
}
