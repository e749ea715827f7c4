/*
 * Defines a named, coded price table per Empresa; ProdutoImposto can refer to it by id.
 */
namespace WellaNix.Produtos
{
    using WellaNix.Base;
    using WellaNix.Global;
    using System.ComponentModel.DataAnnotations.Schema;

    public class TabelaPreco : BaseEntidade
    {
        public string Nome { get; set; }
        public string Codigo { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }
}
