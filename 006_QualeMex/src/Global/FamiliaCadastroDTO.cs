using QualeMex.Base;

namespace QualeMex.Global
{
    public class FamiliaCadastroDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
