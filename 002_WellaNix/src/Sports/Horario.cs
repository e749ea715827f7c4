/*
 * Holds a start and end time, a required period value from Valor and a required Cliente owner.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System.ComponentModel.DataAnnotations.Schema;


namespace WellaNix.Sports
{
    public class Horario : BaseEntidade
    {
        /// <summary>
        /// Strings, so no time format or start-before-end rule is enforced.
        /// </summary>
        public string HoraInicio { get; set; }
        public string HoraTermino { get; set; }
        public int IdPeriodo { get; set; }

        [ForeignKey("IdPeriodo")]
        public virtual Valor Periodo { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
    }
}
