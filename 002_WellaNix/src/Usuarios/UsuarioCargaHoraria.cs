/*
 * Entity storing one DiaSemana with HoraInicio and HoraTermino strings for a Usuario.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Usuarios
{
    public class UsuarioCargaHoraria : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
        /// <summary>
        /// DiaSemana is a plain int, and this class enforces no range or day numbering on it.
        /// </summary>
        public int DiaSemana { get; set; }
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
    }
}
