using QualeMex.Base;
using ZenraVel.Atributos;
using System;

namespace QualeMex.Global
{
    public class ChamadoDTO : BaseDTO
    {
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdJsonRetorno { get; set; }
        [CampoApp]
        public int IdStatus { get; set; }
        [CampoApp]
        public int IdTipoChamado { get; set; }
        [CampoApp]
        public int IdTipoFuncionalidade { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public DateTime DataEnvio { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Solucao { get; set; }
    }
}
