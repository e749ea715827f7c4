/*
 * One product's consolidated stock line: category, product name, image and decimal quantity, with
 * a ClasseCor string carried alongside for display.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class EstoqueSportsConsolidadoDTO : BaseDTO
    {
        public int IdProdutoSports { get; set; }
        public string CategoriaSports { get; set; }
        public string ProdutoSports { get; set; }
        public string ImagemProdutoSports { get; set; }
        public decimal Quantidade { get; set; }
        public string ClasseCor { get; set; }
    }
}
