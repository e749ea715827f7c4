/*
 * Holds one indicator group with two nested lists, RelatorioCalculoMetaDetalheDTO and
 * CalculoMetaSinteticoDTO; the unmarked Categoria, Meta, Real, CalculoMeta and Prioridade repeat
 * the detail type's fields, which are marked CampoApp there.
 */
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioCalculoMetaDTO
    public class RelatorioCalculoMetaDTO
    {
        #region Propriedades
        [CampoApp]
        public string TipoIndicador { get; set; }

        [CampoApp]
        public int IdTipoIndicador { get; set; }

        public string Categoria { get; set; }

        /// <summary>
        /// Meta, Real and CalculoMeta are strings, so numeric comparisons need parsing; both lists
        /// stay null until assigned.
        /// </summary>
        public string Meta { get; set; }

        public string Real { get; set; }

        public string CalculoMeta { get; set; }

        public string Prioridade { get; set; }

        public int Ordem { get; set; }

        [CampoApp]
        public virtual List<RelatorioCalculoMetaDetalheDTO> ListaRelatorioCalculoMetaDetalhe { get; set; }

        [CampoApp]
        public virtual List<CalculoMetaSinteticoDTO> ListaCalculoMetaSintetico { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioCalculoMetaDTO
}
