using QualeMex.Base;

namespace QualeMex.Global
{
    /// <summary>
    /// Client network (rede).
    /// </summary>
    public class RedeDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        public string Nome { get; set; }
    }
}
