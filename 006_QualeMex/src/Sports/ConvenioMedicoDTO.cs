/*
 * A health plan name, kept per company through IdEmpresa.
 */
namespace QualeMex.Sports
{
    public class ConvenioMedicoDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
    }
}
