/*
 * Holds a product being entered. The company, brand, subcategory and product-type ids are
 * required, while the family and unit-type ids are optional. It also holds codes, texts, an image
 * and a weight. Peso is decimal, so fractional weights keep exact digits.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Product entry form.
    /// </summary>
    public class ProdutoCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int? IdFamilia { get; set; }
        public int IdMarca { get; set; }
        public int IdSubCategoria { get; set; }
        public int IdTipoProduto { get; set; }
        public int? IdTipoUnidade { get; set; }
        public string Codigo { get; set; }
        public string CodigoBarra { get; set; }
        public string Descricao { get; set; }
        public string Imagem { get; set; }
        public string Nome { get; set; }
        public decimal Peso { get; set; }
    }
}
