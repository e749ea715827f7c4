/*
 * Attaches one item to a form, pointing at a product, category, subcategory, family or brand.
 * Every link but IdFormulario is nullable, and the type does not enforce that any one is set.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Formularios
{
    public class FormularioItemDTO : BaseDTO
    {
        #region Campos

        [CampoApp]
        public int IdFormulario { get; set; }

        [CampoApp]
        public int? IdProduto { get; set; }

        [CampoApp]
        public int? IdCategoria { get; set; }

        [CampoApp]
        public int? IdSubCategoria { get; set; }

        [CampoApp]
        public int? IdFamilia { get; set; }

        [CampoApp]
        public int? IdMarca { get; set; }

        [CampoApp]
        public int? Ordem { get; set; }

        #endregion
    }
}
