/*
 * A compact student view in which every field carries CampoApp. Idade is text here but an int on
 * AlunoDTO, and IdSegmento may be null.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class AlunoAppDTO : Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Foto { get; set; }

        [CampoApp]
        public string Idade { get; set; }

        [CampoApp]
        public int IdTurma { get; set; }

        [CampoApp]
        public int? IdSegmento { get; set; }
    }
}
