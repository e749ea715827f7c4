using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Global
{
    /// <summary>
    /// File attached to a support ticket, linked to it by GUIDChamado.
    /// </summary>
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
