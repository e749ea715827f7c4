using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Agenda entry created by the app for a user at a client.
    /// </summary>
    public class AgendaUsuarioAppDTO
    {
        [CampoApp]
        public int IdCliente { get; set; }
        [CampoApp]
        public int? IdTipoLocalizacaoAgenda { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string DataReferencia { get; set; }
    }
}
