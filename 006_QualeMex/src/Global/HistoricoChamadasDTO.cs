using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class HistoricoChamadasDTO : BaseDTO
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
