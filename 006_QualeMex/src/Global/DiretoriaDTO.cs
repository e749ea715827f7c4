/*
 * A directorate with name, description and company id, plus an Empresa object that, without
 * CampoApp, is kept apart from those three.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class DiretoriaDTO : BaseDTO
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
