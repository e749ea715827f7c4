/*
 * A club that names its league both by IdLiga and by LigaDTO. Only Nome and IdLiga carry CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Sports
{
    public class ClubeDTO : Base.BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public int IdLiga { get; set; }
        public LigaDTO Liga { get; set; }
    }
}
