/*
 * Carries a user and company id, a GUID string and an Imagem string, all marked CampoApp, on top
 * of BaseDTO.
 */
using System.Xml.Serialization;
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.ValidacaoFacial
{
    public class ValidacaoFacialDTO : BaseDTO
    {
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        [CampoApp]
        public string GUID { get; set; }
        [CampoApp]
        public string Imagem { get; set; }
    }
}
