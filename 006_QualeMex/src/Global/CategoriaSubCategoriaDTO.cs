/*
 * A flat row pairing a category with a subcategory, each as an id and a name, plus an optional
 * family and a SubCategoriaGenerica flag. Every member carries CampoApp, and the class has no base
 * type.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class CategoriaSubCategoriaDTO
    {
        [CampoApp]
        public int IdCategoria { get; set; }
        [CampoApp]
        public string Categoria { get; set; }
        [CampoApp]
        public int? IdFamilia { get; set; }
        [CampoApp]
        public string Familia { get; set; }
        [CampoApp]
        public int IdSubCategoria { get; set; }
        [CampoApp]
        public string SubCategoria { get; set; }
        [CampoApp]
        public bool SubCategoriaGenerica { get; set; }
    }
}
