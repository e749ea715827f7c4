/*
 * A kinship type per company. Only Nome carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ParentescoDTO : Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        public int IdEmpresa { get; set; }
    }
}
