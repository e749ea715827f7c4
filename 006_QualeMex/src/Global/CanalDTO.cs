/*
 * A channel with name, description and company id. The Empresa object next to them has no
 * CampoApp, unlike those three scalar members.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class CanalDTO : BaseDTO
    {
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int IdEmpresa { get; set; }
        public EmpresaDTO Empresa { get; set; }
    }
}
