/*
 * Holds one support ticket from the app. It carries ids for company, returned JSON, status, ticket
 * type, feature type and user, plus the send date, description, GUID and solution. Every property
 * is marked [CampoApp], and the send date travels as a string, so no date parsing happens here.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    /// <summary>
    /// Support ticket sent by the app.
    /// </summary>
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
        public string DataEnvio { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Solucao { get; set; }
    }
}
