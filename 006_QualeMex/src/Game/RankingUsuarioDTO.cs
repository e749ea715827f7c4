/*
 * Holds the calling user's own ranking entry, its ranking type, tab values, and the full list of
 * RankingDTO entries.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Game
{
    public class RankingUsuarioDTO : BaseDTO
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
        public int Posicao { get; set; }

        [CampoApp()]
        public decimal Pontos { get; set; }

        [CampoApp()]
        public int IdTipoRanking { get; set; }

        [CampoApp()]
        public int IdTipoNivel { get; set; }

        /// <summary>
        /// Both lists are uninitialised and stay null until they are assigned.
        /// </summary>
        [CampoApp()]
        public virtual List<ValorDTO> ListaTab { get; set; }
        
        [CampoApp()]
        public virtual List<RankingDTO> ListaRanking { get; set; }
    }
}
