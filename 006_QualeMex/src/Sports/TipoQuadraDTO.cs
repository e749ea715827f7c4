/*
 * A court type name kept per company, referenced by QuadraDTO.
 */
namespace QualeMex.Sports
{
    public class TipoQuadraDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
    }
}
