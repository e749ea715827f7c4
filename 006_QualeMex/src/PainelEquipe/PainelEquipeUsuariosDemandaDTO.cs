/*
 * Holds a user id and name together with a Rows count. No property carries CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.PainelEquipe
{
    public class PainelEquipeUsuariosDemandaDTO
    {
        public int Rows { get; set; }
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
    }
}
