using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Banner (bandeira) of a client network.
    /// </summary>
    public class BandeiraDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public int? IdRede { get; set; }
        public string Codigo { get; set; }
        public string Logo { get; set; }
        public string Nome { get; set; }
    }
}
