/*
 * A rule for one company: rule type, optional minimum and maximum, proportion type, and an
 * optional scope by job title, functionality type, form type, form and questionnaire criterion,
 * plus a description. IdEmpresa is the only member without CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class RegraDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }
        [CampoApp]
        public int IdTipoRegra { get; set; }
        /// <summary>
        /// Minimo and Maximo are int?, so either bound may be absent, and nothing here orders them.
        /// </summary>
        [CampoApp]
        public int? Minimo { get; set; }
        [CampoApp]
        public int? Maximo { get; set; }
        [CampoApp]
        public int? IdTipoProporcao { get; set; }
        [CampoApp]
        public int? IdCargo { get; set; }
        [CampoApp]
        public int? IdTipoFuncionalidade { get; set; }
        [CampoApp]
        public int? IdTipoFormulario { get; set; }
        [CampoApp]
        public string Descricao { get; set; }
        [CampoApp]
        public int? IdFormulario { get; set; }
        [CampoApp]
        public int? IdQuestionarioCriterio { get; set; }
    }
}
