/*
 * Describes one game level: its name, score, type id and display order.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Game
{
    public class NivelGameDTO : BaseDTO
    {
        [CampoApp()]
        public string Nome { get; set; }

        /// <summary>
        /// Pontuacao is a string here, whereas the other score fields in these files are decimal.
        /// </summary>
        [CampoApp()]
        public string Pontuacao { get; set; }

        [CampoApp()]
        public int IdTipoNivel { get; set; }

        [CampoApp()]
        public int Ordem { get; set; }
    }
}
