/*
 * A disease name per company, classified by a ValorDTO type.
 */
using QualeMex.Global;

namespace QualeMex.Sports
{
    public class DoencaDTO : Base.BaseDTO
    {
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }

        public int IdTipoDoenca { get; set; }
        public ValorDTO TipoDoenca { get; set; }
    }
}
