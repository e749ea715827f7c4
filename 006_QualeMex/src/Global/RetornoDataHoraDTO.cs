/*
 * An evaluation id with its date and time as two separate strings, all marked [CampoApp].
 */
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class RetornoDataHoraDTO
    {
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Hora { get; set; }
    }
}
