/*
 * Data sent to the dashboard: three totals, plus lists for the ranking, the activity feed and
 * three groups of forms (coaching, pesquisa and DizAi). The constructor creates every list empty.
 * A consumer can therefore add to them or iterate over them without null checks, even when nothing
 * has been loaded.
 */
using System.Collections.Generic;

namespace QualeMex.Painel
{
    public class PainelDTO
    {
        public PainelDTO()
        {
            ListaRankingGame = new List<PainelRankingGameDTO>();
            ListaAtividades = new List<PainelAtividadesDTO>();
            ListaFormularioCoaching = new List<PainelFormularioDTO>();
            ListaFormularioPesquisa = new List<PainelFormularioDTO>();
            ListaFormularioDizAi = new List<PainelFormularioDTO>();
        }

        public int TotalCoaching { get; set; }

        public int TotalPesquisa { get; set; }

        public int TotalDizAi { get; set; }

        public List<PainelRankingGameDTO> ListaRankingGame { get; set; }

        public List<PainelAtividadesDTO> ListaAtividades { get; set; }

        public List<PainelFormularioDTO> ListaFormularioCoaching { get; set; }

        public List<PainelFormularioDTO> ListaFormularioPesquisa { get; set; }

        public List<PainelFormularioDTO> ListaFormularioDizAi { get; set; }
    }
}
