/*
 * Groups four SelectRankGameDTO lists, one each for diretoria, regional, filial and cargo. It has
 * no base class, and its lists start null.
 */
using System.Collections.Generic;

namespace QualeMex.Game
{
    public class RankGameDTO
    {
        [ZenraVel.Atributos.CampoApp]
        public List<SelectRankGameDTO> ListaRankDiretoria { get; set; }

        [ZenraVel.Atributos.CampoApp]
        public List<SelectRankGameDTO> ListaRankRegional { get; set; }

        [ZenraVel.Atributos.CampoApp]
        public List<SelectRankGameDTO> ListaRankFilial { get; set; }

        [ZenraVel.Atributos.CampoApp]
        public List<SelectRankGameDTO> ListaRankCargo { get; set; }
    }
}
