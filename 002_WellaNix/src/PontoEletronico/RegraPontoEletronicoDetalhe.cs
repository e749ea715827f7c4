/*
 * Holds entry, lunch and exit times for one weekday of a RegraPontoEletronico.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.PontoEletronico
{
    public class RegraPontoEletronicoDetalhe : WellaNix.Base.BaseEntidade
    {
        public int IdRegraPontoEletronico { get; set; }
        [ForeignKey("IdRegraPontoEletronico")]
        public virtual RegraPontoEletronico RegraPontoEletronico { get; set; }

        /// <summary>
        /// A plain int: this class doesn't define which number stands for which day, and no range
        /// is enforced.
        /// </summary>
        public int DiaSemana { get; set; }
        public string HoraEntrada { get; set; }
        public string HoraInicioAlmoco { get; set; }
        public string HoraTerminoAlmoco { get; set; }
        public string HoraSaida { get; set; }
    }
}
