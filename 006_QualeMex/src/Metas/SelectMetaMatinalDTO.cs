/*
 * Holds in one flat row the columns spread across the subcategory, product and day types, plus
 * user, month and year. The day's value and suggestion appear as ValorUsuario and SugestaoUsuario
 * beside the product-level Valor and Sugestao.
 */
using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class SelectMetaMatinalDTO
    {
        public decimal PorcentagemAtingidoMensal { get; set; }
        public decimal PorcentagemAtingidoDiario { get; set; }
        public decimal MetaMensal { get; set; }
        public decimal MetaDiaria { get; set; }
        public decimal VendaMensal { get; set; }
        public decimal VendaDiaria { get; set; }
        public int IdMetaMatinal { get; set; }
        public int IdProduto { get; set; }
        public string Produto { get; set; }
        public int IdSubCategoria { get; set; }
        public string SubCategoria { get; set; }
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public decimal Valor { get; set; }
        public decimal Sugestao { get; set; }
        public int Mes { get; set; }
        public int Ano { get; set; }
        /// <summary>
        /// These user-level columns are nullable, so a row can carry no user entry and then reads
        /// null here rather than zero.
        /// </summary>
        public int? IdMetaMatinalUsuario { get; set; }
        public decimal? ValorUsuario { get; set; }
        public decimal? SugestaoUsuario { get; set; }
        public string DataReferencia { get; set; }
    }
}
