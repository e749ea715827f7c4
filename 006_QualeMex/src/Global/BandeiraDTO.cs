using QualeMex.Base;

namespace QualeMex.Global
{
    public class BandeiraDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int? IdRede { get; set; }
        public string Codigo { get; set; }
        public string Logo { get; set; }
        public string Nome { get; set; }
    }
}
