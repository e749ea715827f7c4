/*
 * Plain DTO for one item answer under an evaluation question. It matches
 * AvaliacaoClienteQuestionarioItemDTO field for field, so a field added to one appears in the
 * other only if it is added there too.
 */
namespace QualeMex.Avaliacoes
{
    /// <summary>
    /// Item answer under an evaluation question; Validade is pt-BR text.
    /// </summary>
    public class AvaliacaoQuestionarioItemDTO
    {
        /// <summary>
        /// All product-classification ids may be null; only IdUsuario must be set.
        /// </summary>
        public int? IdCategoria { get; set; }
        public int? IdCriterio { get; set; }
        public int? IdDivulgacaoProduto { get; set; }
        public int? IdFamilia { get; set; }
        public int? IdItem { get; set; }
        public int? IdMarca { get; set; }
        public int? IdPosicaoDivulgacaoProduto { get; set; }
        public int? IdProduto { get; set; }
        public int? IdSubCategoria { get; set; }
        public int? IdTipoDivulgacaoProduto { get; set; }
        public int? IdTipoNegociacaoDivulgacaoProduto { get; set; }
        public int? IdTipoProduto { get; set; }
        public int IdUsuario { get; set; }
        public decimal EstoqueFisico { get; set; }
        public int FrenteProduto { get; set; }
        public string GUID { get; set; }
        public string Lote { get; set; }
        public bool ProdutoPresente { get; set; }
        public int Quantidade { get; set; }
        public string Resposta { get; set; }
        public int TotalFrente { get; set; }
        /// <summary>
        /// Validade and Lote are free text. Quantities are int, while stock and prices are decimal.
        /// </summary>
        public string Validade { get; set; }
        public decimal ValorItem { get; set; }
        public decimal ValorItemCompra { get; set; }
        public decimal ValorMaximo { get; set; }
        public decimal ValorMinimo { get; set; }
    }
}
