/*
 * Wraps a user's ranking details: totals and level, tab values as ValorDTO, and the
 * RankingDetalheDTO lines.
 */
using QualeMex.Base;
using QualeMex.Global;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Game
{
    public class RankingDetalheUsuarioDTO : BaseDTO
    {
        [CampoApp()]
        public int IdUsuario { get; set; }

        [CampoApp()]
        public decimal Pontos { get; set; }

        [CampoApp()]
        public int IdTipoNivel { get; set; }

        /// <summary>
        /// Here IdTipoDetalheRanking and NomeNivel carry CampoApp, although RankingDetalheDTO
        /// leaves them unmarked.
        /// </summary>
        [CampoApp()]
        public int IdTipoDetalheRanking { get; set; }

        [CampoApp()]
        public string NomeNivel { get; set; }

        [CampoApp()]
        public virtual List<ValorDTO> ListaTab { get; set; }

        [CampoApp()]
        public virtual List<RankingDetalheDTO> ListaDetalhe { get; set; }
    }
}
