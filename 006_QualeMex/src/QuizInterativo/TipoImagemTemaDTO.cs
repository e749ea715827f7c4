/*
 * Named image type, referenced by ImagemTemaDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.QuizInterativo
{
    public class TipoImagemTemaDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
    }
}
