/*
 * Holds a product record with an integer code, name and description, a barcode, a decimal weight,
 * a unit type, and category and subcategory codes with their names.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaProdutoBrasabex : BaseEntidade
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string CodigoBarra { get; set; }
        public decimal Peso { get; set; }
        public string TipoUnidade { get; set; }
        /// <summary>
        /// Each category level carries its code and its name side by side, with no link to another
        /// entity.
        /// </summary>
        public string CodigoCategoria { get; set; }
        public string Categoria { get; set; }
        public string CodigoSubCategoria { get; set; }
        public string SubCategoria { get; set; }
    }
}
