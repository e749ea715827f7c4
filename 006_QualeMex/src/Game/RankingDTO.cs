/*
 * Holds one user's entry in a ranking: identity, image, cargo and filial, position, level type and
 * points.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Game
{
    public class RankingDTO : BaseDTO
    {
        [CampoApp()]
        public int IdUsuario { get; set; }

        [CampoApp()]
        public string Usuario { get; set; }

        [CampoApp()]
        public string Imagem { get; set; }

        [CampoApp()]
        public string Cargo { get; set; }

        [CampoApp()]
        public string Filial { get; set; }

        /// <summary>
        /// Posicao is a stored value, not computed from Pontos in this class.
        /// </summary>
        [CampoApp()]
        public int Posicao { get; set; }

        [CampoApp()]
        public int IdTipoNivel { get; set; }

        [CampoApp()]
        public decimal Pontos { get; set; }
    }
}
