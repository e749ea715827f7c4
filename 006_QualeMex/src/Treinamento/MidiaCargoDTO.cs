/*
 * Links a media item to a cargo through IdMidia and IdCargo.
 */
using QualeMex.Base;
using Newtonsoft.Json;
using ZenraVel.Atributos;

namespace QualeMex.Treinamento
{
    public class MidiaCargoDTO : BaseDTO
    {
        public int IdMidia { get; set; }
        public int IdCargo { get; set; }
    }
}
