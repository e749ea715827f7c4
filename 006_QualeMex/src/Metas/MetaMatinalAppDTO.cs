/*
 * Groups, for one user and one month and year, a list of MetaMatinalSubCategoriaAppDTO entries.
 * Every property is marked with CampoApp, and the class does not extend BaseDTO.
 */
using System.Collections.Generic;
using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class MetaMatinalAppDTO
    {
        [CampoApp]
        public int Id { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        [CampoApp]
        public int Mes { get; set; }
        [CampoApp]
        public int Ano { get; set; }
        /// <summary>
        /// No initializer creates this list, so it stays null until the producer assigns it.
        /// </summary>
        [CampoApp]
        public List<MetaMatinalSubCategoriaAppDTO> ListaSubCategoria { get; set; }
    }
}
