/*
 * Links a form to a category, subcategory and family with a name, description and code, every
 * property marked CampoApp. The ids are plain ints, so an unset one reads as zero rather than
 * null.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioCategoriaDTO : BaseDTO
    {
        #region Campaos

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int IdCategoria { get; set; }

        [CampoApp]
        public int IdSubCategoria { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public int IdFamilia { get; set; }

        [CampoApp]
        public string Codigo { get; set; }

        #endregion
    }
}
