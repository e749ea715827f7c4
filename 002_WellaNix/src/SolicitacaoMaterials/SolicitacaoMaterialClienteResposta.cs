/*
 * Records a SolicitacaoMaterial at a required Cliente, with paired In and Out coordinates, CheckIn
 * and CheckOut times, and battery and network text.
 */
namespace WellaNix.SolicitacaoMaterials
{
    using WellaNix.Base;
    using WellaNix.Clientes;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SolicitacaoMaterialClienteResposta : BaseEntidade
    {
        public int IdSolicitacaoMaterial { get; set; }

        [ForeignKey("IdSolicitacaoMaterial")]
        public virtual SolicitacaoMaterial SolicitacaoMaterial { get; set; }

        public int IdCliente { get; set; }

        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public double LatitudeIn { get; set; }

        public double LongitudeIn { get; set; }

        public double LatitudeOut { get; set; }

        public double LongitudeOut { get; set; }

        /// <summary>
        /// CheckIn and CheckOut are non-nullable, so an unset time is DateTime.MinValue; CheckOut -
        /// CheckIn with CheckOut unset yields a large negative TimeSpan instead of an error.
        /// </summary>
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }

        public string BateriaIn { get; set; }

        public string BateriaOut { get; set; }

        public string RedeIn { get; set; }

        public string RedeOut { get; set; }

        /// <summary>
        /// Observacao is Varchar(MAX), so it has no length limit.
        /// </summary>
        [Column(TypeName = "Varchar(MAX)")]
        public string Observacao { get; set; }
    }
}
