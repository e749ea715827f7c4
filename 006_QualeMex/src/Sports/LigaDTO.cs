/*
 * A league that holds only its name, which carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class LigaDTO : Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
    }
}
