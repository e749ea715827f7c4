/*
 * Holds a state by name and UF with the list of its cities; the list stays null until something
 * assigns it.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    /// <summary>
    /// State with its cities.
    /// </summary>
    public class EstadoDTO : BaseDTO
    {
        [CampoApp]
        public List<CidadeDTO> ListaCidade { get; set; }
        [CampoApp]
        public string Nome { get; set; }
        [CampoApp]
        public string UF { get; set; }
    }
}
