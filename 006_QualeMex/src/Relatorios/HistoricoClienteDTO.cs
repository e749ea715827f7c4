/*
 * Record of six CampoApp fields linking a Cliente, a user and an IdAvaliacao. DataInclusao is a
 * string, so its format is whatever the filler writes.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class HistoricoClienteDTO
    {
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public int IdAvaliacao { get; set; }
        [CampoApp]
        public string DataInclusao { get; set; }
        [CampoApp]
        public string GUIDAvaliacao { get; set; }
    }
}
