/*
 * Holds a category as read back, with the same five fields as the entry form, so values copy
 * across by name.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Product category.
    /// </summary>
    public class CategoriaDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int? IdFamilia { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
