/*
 * Holds a recurring schedule for a Categoria, running from DataInicio to an optional DataTermino,
 * with its frequency type taken from Valor.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public class CategoriaPeriodicidade : BaseEntidade
    {
        public int IdCategoria { get; set; }
        [ForeignKey("IdCategoria")]
        public virtual Categoria Categoria { get; set; }

        public DateTime DataInicio { get; set; }
        /// <summary>
        /// A null DataTermino stores no end date for the period.
        /// </summary>
        public DateTime? DataTermino { get; set; }

        public int IdTipoFrequencia { get; set; }
        [ForeignKey("IdTipoFrequencia")]
        public virtual Valor TipoFrequencia { get; set; }

        public bool ApareceDiaEspecifico { get; set; }

    }
}
