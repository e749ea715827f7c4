/*
 * Holds one client row for a calendar listing: client identity and type, the functionality, a
 * code, an address and coordinates, with every property tagged [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// DTO para listagem de agendamentos (IS/Agenda)
    /// </summary>
    public class AgendaCalendarioDTO : BaseDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        [CampoApp]
        public string Funcionalidade { get; set; }
        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a client with no coordinates reads
        /// as 0 rather than null.
        /// </summary>
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string Endereco { get; set; }
        [CampoApp]
        public string Codigo { get; set; }
        [CampoApp]
        public int IdTipoCliente { get; set; }
        [CampoApp]
        public string TipoCliente { get; set; }
    }
}
