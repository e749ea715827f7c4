/*
 * One detail record of a subordinate's timeline event: client, feature number, timeline type as id
 * and name, coordinates, and network and battery status as strings.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.MeusResultados
{
    public class LinhaTempoSubordinadosDetalheDTO 
    {
        [CampoApp]
        public string Cliente { get; set; }
        /// <summary>
        /// Funcionalidade is a bare int, while the timeline type comes as both an id and a name.
        /// </summary>
        [CampoApp]
        public int Funcionalidade { get; set; }
        [CampoApp]
        public int IdTipoLinhaTempo { get; set; }
        [CampoApp]
        public string TipoLinhaTempo { get; set; }
        [CampoApp]
        public decimal Latitude { get; set; }
        [CampoApp]
        public decimal Longitude { get; set; }
        [CampoApp]
        public string StatusRede { get; set; }
        [CampoApp]
        public string StatusBateria { get; set; }
    }
}
