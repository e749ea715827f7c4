/*
 * Holds a branch being entered, tied to a company and a regional by non-nullable ids, with code,
 * description, name and Sigla texts.
 */
using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Branch entry form.
    /// </summary>
    public class FilialCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int IdRegional { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Nome { get; set; }
        public string Sigla { get; set; }
    }
}
