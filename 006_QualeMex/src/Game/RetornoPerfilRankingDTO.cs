/*
 * Holds one flat row with the PerfilRankingDTO profile fields plus one achievement's Nome and
 * IdTipoConquista. It has no base class and no CampoApp marks.
 */
namespace QualeMex.Game
{
    public class RetornoPerfilRankingDTO
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string Imagem { get; set; }
        public string Cargo { get; set; }
        public string Filial { get; set; }
        public int PosicaoAtual { get; set; }
        public decimal PontosAtual { get; set; }
        public int IdTipoNivelAtual { get; set; }
        public string CampanhaAtual { get; set; }
        public int PosicaoMelhor { get; set; }
        public decimal PontosMelhor { get; set; }
        public int IdTipoNivelMelhor { get; set; }
        public string CampanhaMelhor { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Nullable, so a row can carry the profile fields with no achievement type set.
        /// </summary>
        public int? IdTipoConquista { get; set; }
    }
}
