/*
 * A named lesson objective scoped to one company.
 */
using QualeMex.Base;

namespace QualeMex.Sports
{
    public class ObjetivoAulaDTO : BaseDTO
    {
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
    }
}
