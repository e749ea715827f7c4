using System.Collections.Generic;

namespace QualeMex.Game
{
    /// <summary>
    /// Rankings at four scopes, each a list of the same row shape. Any list may be null.
    /// </summary>
    public class RankGameDTO
    {
        public List<SelectRankGameDTO> ListaRankDiretoria { get; set; }

        public List<SelectRankGameDTO> ListaRankRegional { get; set; }

        public List<SelectRankGameDTO> ListaRankFilial { get; set; }

        public List<SelectRankGameDTO> ListaRankCargo { get; set; }
    }
}
