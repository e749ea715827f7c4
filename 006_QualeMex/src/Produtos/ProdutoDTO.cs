/*
 * Product with name, description, image, codes and weight. It is linked to Empresa, TipoProduto,
 * SubCategoria and Marca, and optionally to TipoUnidade and Familia. Each link is held as an id
 * plus a Global DTO object.
 */
using ZenraVel.Atributos;

namespace QualeMex.Produtos
{
   public class ProdutoDTO : QualeMex.Base.BaseDTO
    {
        public string Nome { get; set; }     
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        /// <summary>
        /// These four navigation properties are virtual, while TipoUnidade and Familia are not.
        /// </summary>
        public virtual QualeMex.Global.EmpresaDTO Empresa { get; set; }
        public int IdTipoProduto { get; set; }
        public virtual QualeMex.Global.ValorDTO TipoProduto { get; set; }
        public int IdSubCategoria { get; set; }
        public virtual QualeMex.Global.SubCategoriaDTO SubCategoria { get; set; }
        public int IdMarca { get; set; }
        public virtual QualeMex.Global.MarcaDTO Marca { get; set; }
        public string Imagem { get; set; }
        public string Codigo { get; set; }
        public string CodigoBarra { get; set; }
        public decimal Peso { get; set; }
        /// <summary>
        /// The nullable ids let a product have no unit type or family.
        /// </summary>
        public int? IdTipoUnidade { get; set; }
        public QualeMex.Global.ValorDTO TipoUnidade { get; set; }
        public int? IdFamilia { get; set; }
        public QualeMex.Global.FamiliaDTO Familia { get; set; }
    }
}
