using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Global
{
    public class ChamadoAnexoDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Extensao { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string GUIDChamado { get; set; }
        [CampoApp]
        public string NomeArquivo { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
    }
}
