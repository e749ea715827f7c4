/*
 * Holds a directorate being entered: its company id and its code, description and name texts, with
 * no parent link.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Directorate entry form.
    /// </summary>
    public class DiretoriaCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
    }
}
