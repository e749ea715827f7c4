using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Action plan row returned to the app by SelectPlanoAcao; the columns of PlanoAcaoDTO.
    /// </summary>
    public class RetornoPlanoAcaoDTO : BaseDTO
    {
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string DataLimite { get; set; }
        [CampoApp]
        public int Status { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdUsuarioSubordinado { get; set; }
        [CampoApp]
        public string GUID { get; set; }
    }
}
