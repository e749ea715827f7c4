/*
 * Groups four ranking lists, by cargo, filial, regional and diretoria. Each list is made of
 * RankAppDetalhadoDTO rows, and all four are marked CampoApp.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Incentivo
{
    public class RankAppDTO
    {
        [CampoApp]
        public List<RankAppDetalhadoDTO> ListaRankCargo { get; set; }
        [CampoApp]
        public List<RankAppDetalhadoDTO> ListaRankFilial { get; set; }
        [CampoApp]
        public List<RankAppDetalhadoDTO> ListaRankRegional { get; set; }
        [CampoApp]
        public List<RankAppDetalhadoDTO> ListaRankDiretoria { get; set; }
    }
}
