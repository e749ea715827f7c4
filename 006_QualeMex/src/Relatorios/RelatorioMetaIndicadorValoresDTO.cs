/*
 * Holds one row of Categoria, Meta, Real, Gap and Prioridade as text plus the indicator id and
 * name, each marked CampoApp; RelatorioMetaIndicadorDTO lists these.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    #region RelatorioMetaIndicadorValoresDTO
    public class RelatorioMetaIndicadorValoresDTO
    {
        #region Propriedades
        [CampoApp]
        public string Categoria { get; set; }

        [CampoApp]
        public string Meta { get; set; }

        [CampoApp]
        public string Real { get; set; }

        [CampoApp]
        public string Gap { get; set; }

        [CampoApp]
        public string Prioridade { get; set; }

        [CampoApp]
        public int IdTipoIndicador { get; set; }

        [CampoApp]
        public string TipoIndicador { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioMetaIndicadorValoresDTO
}
