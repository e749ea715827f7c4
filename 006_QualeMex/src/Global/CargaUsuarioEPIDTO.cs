/*
 * Holds one flat row linking a user by CPF and a client by CNPJ to a material code, with quantity
 * and status left as raw strings.
 */
namespace QualeMex.Global
{
    public class CargaUsuarioEPIDTO
    {
        public int IdUsuario { get; set; }
        public int IdEmpresa { get; set; }
        public string CNPJCliente { get; set; }
        public string CPFUsuario { get; set; }
        public string CodigoMaterial { get; set; }
        public string Qtde { get; set; }
        public string Status { get; set; }
    }
}
