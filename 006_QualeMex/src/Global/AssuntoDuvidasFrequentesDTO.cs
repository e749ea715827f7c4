/*
 * Groups an Assunto string with its DuvidasFrequentesDTO items; the list stays null until
 * assigned, so callers check it before iterating.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class AssuntoDuvidasFrequentesDTO : BaseDTO
    {
        [CampoApp]
        public string Assunto { get; set; }
        [CampoApp]
        public List<DuvidasFrequentesDTO> ListaDuvidasFrequentes { get; set; }
    }
}
