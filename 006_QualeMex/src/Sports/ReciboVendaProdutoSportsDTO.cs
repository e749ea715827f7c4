/*
 * One receipt line: product name, decimal unit price, integer quantity and a decimal line total
 * that is stored rather than computed here.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class ReciboVendaProdutoSportsDTO : BaseDTO
    {
        public string Produto { get; set; }
        public decimal ValorUnitarioProduto { get; set; }
        public int QuantidadeProduto { get; set; }
        public decimal ValorTotalProduto { get; set; }
    }
}
