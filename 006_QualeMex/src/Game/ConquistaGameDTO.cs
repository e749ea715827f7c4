/*
 * Holds one achievement's name and type id, both marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Game
{
    public class ConquistaGameDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        [CampoApp()]
        public int IdTipoConquista { get; set; }
    }
}
