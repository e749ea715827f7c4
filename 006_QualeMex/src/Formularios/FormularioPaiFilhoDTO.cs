/*
 * Links a parent form to a child form by their two ids, both marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioPaiFilhoDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdFormularioPai { get; set; }

        [CampoApp]
        public int IdFormularioFilho { get; set; }

        #endregion
    }
}
