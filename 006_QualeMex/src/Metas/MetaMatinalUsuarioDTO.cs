/*
 * Holds a value and suggestion for one reference date of a MetaMatinal, with the date kept as a
 * string, on top of BaseDTO.
 */
using QualeMex.Base;

using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class MetaMatinalUsuarioDTO : BaseDTO
    {
        [CampoApp]
        public int IdMetaMatinal { get; set; }
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public decimal Sugestao { get; set; }
        [CampoApp]
        public string DataReferencia { get; set; }
    }

}
