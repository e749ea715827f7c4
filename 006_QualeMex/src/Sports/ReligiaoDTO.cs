/*
 * A religion whose company id may be null.
 */
using QualeMex.Global;

namespace QualeMex.Sports
{
    public class ReligiaoDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public int? IdEmpresa { get; set; }
        public EmpresaDTO EmpresaDTO { get; set; }
    }
}
