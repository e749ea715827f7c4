using QualeMex.Base;

namespace QualeMex.Global
{
    public class ReferenciaComercialDTO : BaseDTO
    {
        public string CNPJ { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
    }
}
