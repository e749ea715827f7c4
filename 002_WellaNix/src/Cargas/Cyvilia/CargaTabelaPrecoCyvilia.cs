/*
 * Staging entity for price table rows from an external load, pairing a table and item with a
 * price, a quantity band and payment fields.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Price table row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaTabelaPrecoCyvilia : BaseEntidade
    {
        public string Codigo { get; set; }
        public string CodicaoPagamento { get; set; }
        /// <summary>
        /// Desconto is text, not a number, so it is stored as received.
        /// </summary>
        public string Desconto { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Filial { get; set; }
        public string Item { get; set; }
        public decimal Preco { get; set; }
        /// <summary>
        /// Minimum and maximum quantity read 0 when the row does not set them.
        /// </summary>
        public int QtdeMinima { get; set; }
        public int QtdeMaxima { get; set; }
        public string TipoPagamento { get; set; }
    }
}
