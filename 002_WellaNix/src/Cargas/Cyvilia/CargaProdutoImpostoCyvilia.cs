using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Product tax row loaded from the Cyvilia feed, with the fields that
    /// CargaProdutoImpostoBusiness fills from the source record.
    /// </summary>
    public class CargaProdutoImpostoCyvilia : BaseEntidade
    {
        public int IdProduto { get; set; }
        public int IdTabela { get; set; }
        public decimal PerIcmsST { get; set; }
        public decimal Preco { get; set; }
        public string Produto { get; set; }
        public string UF { get; set; }
        public decimal ValorAliquotaIcmsCF { get; set; }
        public decimal ValorAliquotaIcmsProp { get; set; }
        public decimal ValorBaseST { get; set; }
        public decimal ValorPerBaseIcms { get; set; }
        public decimal ValorPerBaseIcmsCF { get; set; }
    }
}
