/*
 * Holds one phone call log entry from the app. Unlike most types here it has no BaseDTO base.
 * Contact, date, duration, number and type all travel as strings, and each entry has its own GUID.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Phone call log entry sent by the app.
    /// </summary>
    public class HistoricoChamadasDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Contato { get; set; }
        [CampoApp]
        public string Data { get; set; }
        [CampoApp]
        public string Duracao { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Numero { get; set; }
        [CampoApp]
        public string Tipo { get; set; }
    }
}
