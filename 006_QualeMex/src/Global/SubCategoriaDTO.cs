/*
 * Holds a subcategory as read back, field for field the same as the entry form; Generica reads
 * false when unset.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Product subcategory.
    /// </summary>
    public class SubCategoriaDTO : BaseDTO
    {
        public int IdCategoria { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public bool Generica { get; set; }
        public string Nome { get; set; }
    }
}
