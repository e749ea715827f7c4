/*
 * Carries one product's target value and suggestion, linked by IdMetaMatinal, with a per-day list
 * of MetaMatinalProdutoDiaAppDTO entries that is null until assigned.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Metas
{
    public class MetaMatinalProdutoAppDTO
    {
        [CampoApp]
        public int IdMetaMatinal { get; set; }
        [CampoApp]
        public decimal Valor { get; set; }
        [CampoApp]
        public decimal Sugestao { get; set; }
        [CampoApp]
        public int IdProduto { get; set; }
        [CampoApp]
        public string Produto { get; set; }

        [CampoApp]
        public virtual List<MetaMatinalProdutoDiaAppDTO> ListaDias { get; set; }
    }
}
