/*
 * Ranking entry: the user's name, the user's image and a decimal score.
 */
namespace QualeMex.Painel
{
    public class PainelRankingGameDTO
    {
        public string Usuario { get; set; }

        public string ImagemUsuario { get; set; }

        public decimal Pontuacao { get; set; }
    }
}
