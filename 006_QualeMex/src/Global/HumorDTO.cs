/*
 * Humor entry on BaseDTO with user, company and type ids, an observation and a GUID; IdJsonRetorno
 * is the only member without [CampoApp].
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.ComponentModel.DataAnnotations;

namespace QualeMex.Global
{
    public class HumorDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdTipoHumor { get; set; }
        [CampoApp]
        public string Observacao { get; set; }
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public string GUID { get; set; }
    }
}
