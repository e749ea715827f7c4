/*
 * A flat pairing of a subcategory and a brand, each as an id and a name, all marked CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Global
{
    public class SubCategoriaMarcaDTO
    {
        [CampoApp]
        public int IdSubCategoria { get; set; }
        [CampoApp]
        public string SubCategoria { get; set; }
        [CampoApp]
        public int IdMarca { get; set; }
        [CampoApp]
        public string Marca { get; set; }
    }
}
