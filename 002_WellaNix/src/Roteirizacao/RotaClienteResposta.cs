/*
 * Entity for one Cliente's record within a RotaResposta. It stores check-in and check-out
 * coordinates and times, battery and network strings captured at each end, and a
 * StatusOrdemServico taken from Valor.
 */
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Roteirizacao
{
    public class RotaClienteResposta : BaseEntidade
    {
        public int IdRotaResposta { get; set; }
        [ForeignKey("IdRotaResposta")]
        public virtual RotaResposta RotaResposta { get; set; }
        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }
        public int IdStatusOrdemServico { get; set; }
        [ForeignKey("IdStatusOrdemServico")]
        public virtual Valor StatusOrdemServico { get; set; }
        /// <summary>
        /// The In and Out values are stored as separate pairs. Nothing here requires CheckOut to
        /// come after CheckIn.
        /// </summary>
        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        /// <summary>
        /// CheckIn and CheckOut are non-nullable, so a record never given a CheckOut still holds
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
        public string BateriaIn { get; set; }
        public string BateriaOut { get; set; }
        public string RedeIn { get; set; }
        public string RedeOut { get; set; }
        /// <summary>
        /// The column type is forced to Varchar(MAX), so the mapping puts no length cap on
        /// Observacao.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Observacao { get; set; }
    }
}
