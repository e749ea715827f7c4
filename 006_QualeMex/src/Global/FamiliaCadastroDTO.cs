using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Product family entry form.
    /// </summary>
    public class FamiliaCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
