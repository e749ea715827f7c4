/*
 * Holds one EPI stock entry, with the material, status and client each given as an id plus a name
 * string. It also carries company, user and update ids and a UtilizaMidia flag. Qtde is an int, so
 * quantities are whole numbers.
 */
using QualeMex.Base;

namespace QualeMex.EPIs
{
    public class EstoqueEPIDTO : BaseDTO
    {
        public int IdMaterial { get; set; }
        public int Qtde { get; set; }
        public int IdTipoStatusEstoqueEPI { get; set; }
        public int IdCliente { get; set; }
        public string Material { get; set; }
        public string StatusEPI { get; set; }
        public string Cliente { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int IdUsuario { get; set; }
        public int IdAtualizacaoEstoqueEPI { get; set; }
        public bool UtilizaMidia { get; set; }
    }
}
