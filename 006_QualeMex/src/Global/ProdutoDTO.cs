/*
 * A flat product row for one company: product id, name, description, type, minimum and maximum
 * values, image, brand, optional family, subcategory, category, code, barcode, weight and unit
 * type. Related entities appear as an id plus display text rather than as nested objects. Every
 * member carries CampoApp, and the class has no base type.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class ProdutoDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public string Produto { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdTipoProduto { get; set; }
        [CampoApp]
        public string TipoProduto { get; set; }
        /// <summary>
        /// Decimals, and nothing in this type checks that ValorMinimo does not exceed ValorMaximo.
        /// </summary>
        [CampoApp]
        public decimal ValorMinimo { get; set; }
        [CampoApp]
        public decimal ValorMaximo { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
        [CampoApp]
        public int IdMarca { get; set; }
        [CampoApp]
        public string Marca { get; set; }
        /// <summary>
        /// IdFamilia is the only nullable id in the class, so a product may have no family.
        /// </summary>
        [CampoApp]
        public int? IdFamilia { get; set; }
        [CampoApp]
        public string Familia { get; set; }
        [CampoApp]
        public int IdSubCategoria { get; set; }
        [CampoApp]
        public string SubCategoria { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public string CodigoBarra { get; set; }
        /// <summary>
        /// Peso is a decimal, and its unit comes from the TipoUnidade text below.
        /// </summary>
        [CampoApp]
        public decimal Peso { get; set; }
        [CampoApp]
        public string TipoUnidade { get; set; }
        [CampoApp]
        public int IdCategoria { get; set; }
        [CampoApp]
        public string Categoria { get; set; }
    }
}
