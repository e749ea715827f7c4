/*
 * Staging entity for product rows from an external load, carrying the feed's product code, table,
 * UF, price, tax rates and bases, weights and the Varejo and Industria flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Cargas.Cyvilia
{
    /// <summary>
    /// Product and tax row loaded from the Cyvilia feed.
    /// </summary>
    public class CargaProdutoCyvilia : BaseEntidade
    {
        /// <summary>
        /// Holds the feed's product code as text rather than an int id.
        /// </summary>
        public string IdProduto { get; set; }
        public int IdTabela { get; set; }
        /// <summary>
        /// Tax percentages, rates and bases are decimals kept as loaded; no tax is computed in this
        /// class.
        /// </summary>
        public decimal PerIcmsST { get; set; }
        public decimal Preco { get; set; }
        public string Produto { get; set; }
        public string Categoria { get; set; }
        public string Familia { get; set; }
        public string SubCategoria { get; set; }
        public string UF { get; set; }
        public decimal ValorAliquotaIcmsCF { get; set; }
        public decimal ValorAliquotaIcmsProp { get; set; }
        public decimal ValorBaseST { get; set; }
        public decimal ValorPerBaseIcms { get; set; }
        public decimal ValorPerBaseIcmsCF { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
        public bool Varejo { get; set; }
        public bool Industria { get; set; }
    }
}
