/*
 * Entity for a client visit within a property evaluation, linked by IdAvaliacaoImovel. It records
 * position, battery, network and location status separately at check-in and check-out.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.AvaliacaoImovels
{
    /// <summary>
    /// The client visit of a property evaluation, with check-in and check-out data.
    /// </summary>
    public class AvaliacaoImovelCliente : BaseEntidade
    {
        public int IdAvaliacaoImovel { get; set; }
        /// <summary>
        /// The client is optional, so a visit row can exist with no client.
        /// </summary>
        public int? IdCliente { get; set; }
        /// <summary>
        /// In and Out fields are independent; when only check-in is filled, the Out coordinates
        /// read 0 and CheckOut reads DateTime.MinValue.
        /// </summary>
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        public string Observacao { get; set; }
    }
}
