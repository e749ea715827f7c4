using ZenraVel.Atributos;

namespace QualeMex.Global
{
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
