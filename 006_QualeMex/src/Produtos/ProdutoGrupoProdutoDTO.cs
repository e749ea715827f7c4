/*
 * Join row placing a product in a product group, holding both ids and both objects.
 */
using ZenraVel.Atributos;

namespace QualeMex.Produtos
{
    public class ProdutoGrupoProdutoDTO : QualeMex.Base.BaseDTO
    {      
        public int IdProduto { get; set; }
        public ProdutoDTO Produto { get; set; }
        public int IdGrupoProduto { get; set; }
        public GrupoProdutoDTO GrupoProduto { get; set; }
    }
}
