/*
 * Gives one day's value and suggestion for the entry IdMetaMatinalUsuario names. The date is kept
 * as a string, so no date parsing happens here.
 */
using ZenraVel.Atributos;

namespace QualeMex.Metas
{
    public class MetaMatinalProdutoDiaAppDTO
    {
        [CampoApp]
        public int IdMetaMatinalUsuario { get; set; }
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public decimal Sugestao { get; set; }
        [CampoApp]
        public string DataReferencia { get; set; }
    }
}
