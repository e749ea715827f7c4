/*
 * Holds one detail line of a user's ranking points, with a per-indicator breakdown.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Game
{
    public class RankingDetalheDTO : BaseDTO
    {
        [CampoApp()]
        public int IdUsuario { get; set; }

        [CampoApp()]
        public decimal Pontos { get; set; }

        [CampoApp()]
        public int IdTipoIndicador { get; set; }

        /// <summary>
        /// IdTipoDetalheRanking and NomeNivel lack CampoApp, unlike every other property here.
        /// </summary>
        public int IdTipoDetalheRanking { get; set; }

        public string NomeNivel { get; set; }

        [CampoApp()]
        public string Indicador { get; set; }

        [CampoApp()]
        public int IdTipoNivel { get; set; }

        /// <summary>
        /// Data is nullable, so a detail line may have no date.
        /// </summary>
        [CampoApp()]
        public DateTime? Data { get; set; }
    }
}
