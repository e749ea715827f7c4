/*
 * One line of a VendaSports sale: the product with its image and category, plus quantity and
 * prices.
 */
namespace QualeMex.Sports
{
    using System;
    using Base;
    public class VendaProdutoSportsDTO : BaseDTO
    {
        public int IdVendaSports { get; set; }

        public int IdProdutoSports { get; set; }

        public string ProdutoSports { get; set; }

        public string ImagemProdutoSports { get; set; }

        public string CategoriaProdutoSports { get; set; }

        public int Quantidade { get; set; }

        public decimal ValorUnitario { get; set;}

        /// <summary>
        /// Stored, not computed: with Quantidade 3 and ValorUnitario 10.00, ValorTotal stays 0
        /// unless it is set to 30.00.
        /// </summary>
        public decimal ValorTotal { get; set; }

        public bool Plano { get; set; }

        /// <summary>
        /// Nullable; null means no payment reference date is set.
        /// </summary>
        public DateTime? DataReferenciaPagamento { get; set; }
    }
}
