/*
 * Humor history row, not derived from BaseDTO, holding type id and name; Data and Hora are
 * separate strings whose format is set by whoever fills them.
 */
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class HumorHistoricoDTO
    {
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public int IdTipoHumor { get; set; }
        [CampoApp]
        public string TipoHumor { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Hora { get; set; }
    }
}
