/*
 * A school entry for a company, with an optional client id.
 */
namespace QualeMex.Sports
{
    public class ColegioDTO : Base.BaseDTO
    {
        public string Descricao { get; set; }
        public int IdEmpresa { get; set; }
        public int? IdCliente { get; set; }

        
    }
}
