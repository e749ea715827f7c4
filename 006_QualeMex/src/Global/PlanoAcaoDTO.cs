/*
 * Item on BaseDTO with a Descricao, DataLimite as a string, an int Status, user and subordinate
 * user ids and a GUID, all marked [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class PlanoAcaoDTO : BaseDTO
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
