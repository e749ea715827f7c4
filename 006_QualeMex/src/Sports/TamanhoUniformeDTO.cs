/*
 * A uniform size name, kept per company through IdEmpresa.
 */
namespace QualeMex.Sports
{
    public class TamanhoUniformeDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
    }
}
