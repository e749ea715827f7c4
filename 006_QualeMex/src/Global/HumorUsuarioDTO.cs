/*
 * Humor prompt state on BaseDTO: a Respodido flag, the Pergunta text and the options as a list of
 * ValorDTO, null until assigned.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Global
{
    public class HumorUsuarioDTO : BaseDTO
    {
        [CampoApp]
        public bool Respodido { get; set; }
        [CampoApp]
        public string Pergunta { get; set; }
        [CampoApp]
        public List<ValorDTO> ListaHumor { get; set; }
    }
}
