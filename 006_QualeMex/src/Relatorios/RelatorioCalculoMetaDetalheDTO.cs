/*
 * Holds one detail row whose Meta, Real and CalculoMeta are text, with Categoria, Prioridade and
 * the indicator id and name, each marked CampoApp; RelatorioCalculoMetaDTO lists these.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioCalculoMetaDetalheDTO
    public class RelatorioCalculoMetaDetalheDTO
    {
        #region Propriedades
        [CampoApp]
        public string Categoria { get; set; }

        [CampoApp]
        public string Meta { get; set; }

        [CampoApp]
        public string Real { get; set; }

        [CampoApp]
        public string CalculoMeta { get; set; }

        [CampoApp]
        public string Prioridade { get; set; }

        [CampoApp]
        public int IdTipoIndicador { get; set; }

        [CampoApp]
        public string TipoIndicador { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioCalculoMetaDetalheDTO
}
