/*
 * Entity for a client visit within an evaluation, linked by IdAvaliacao, recording check-in and
 * check-out position, time, network, battery and location status, plus a score of its own.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Avaliacoes
{
    /// <summary>
    /// The client visit of an evaluation, with check-in and check-out data.
    /// </summary>
    public class AvaliacaoCliente : BaseEntidade
    {
        public int IdAvaliacao { get; set; }
        public int? IdCliente { get; set; }
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        /// <summary>
        /// This visit score is separate from the evaluation's Nota; this class does not combine
        /// them.
        /// </summary>
        public decimal Nota { get; set; }
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        /// <summary>
        /// Location status ids are nullable on each side, so the check-in status can be held while
        /// the check-out status is still null.
        /// </summary>
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string Observacao { get; set; }
    }
}
