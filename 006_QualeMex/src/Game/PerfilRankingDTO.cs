/*
 * Holds a user's ranking profile, with every property marked CampoApp. It keeps a current set and
 * a best set of position, points, level type and campaign. It matches RetornoPerfilRankingDTO,
 * except that the achievement fields are gathered into ListaConquistaGame.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Game
{
    public class PerfilRankingDTO : BaseDTO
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

        [CampoApp()]
        public int PosicaoAtual { get; set; }

        [CampoApp()]
        public decimal PontosAtual { get; set; }

        [CampoApp()]
        public int IdTipoNivelAtual { get; set; }

        [CampoApp()]
        public string CampanhaAtual { get; set; }

        [CampoApp()]
        public int PosicaoMelhor { get; set; }

        [CampoApp()]
        public decimal PontosMelhor { get; set; }

        [CampoApp()]
        public int IdTipoNivelMelhor { get; set; }

        [CampoApp()]
        public string CampanhaMelhor { get; set; }

        /// <summary>
        /// Unlike most list properties in these files, this one is not virtual; it also starts
        /// null.
        /// </summary>
        [CampoApp()]
        public List<ConquistaGameDTO> ListaConquistaGame { get; set; }
    }
}
