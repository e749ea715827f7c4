/*
 * Flat row per filial and user with paired Planejado and Realizado integer counts across four
 * groups, plus text flags Revisita, Justificado, Aderente and a text DataReferencia.
 */
using QualeMex.Base;

namespace QualeMex.Relatorios
{
	#region RelatorioAderenciaPesquisaRealizadoDTO
	public class RelatorioAderenciaPesquisaRealizadoDTO
	{
        #region Propriedades
        public string Filial { get; set; }
        public string Usuario { get; set; }
        public string Revisita { get; set; }
        public string Justificado { get; set; }
        public int Planejado { get; set; }
        /// <summary>
        /// Each pair is int, so Realizado / Planejado truncates (3 / 4 gives 0) unless converted to
        /// decimal first, and throws when Planejado is 0.
        /// </summary>
        public int Realizado { get; set; }
        public int SharePlanejado { get; set; }
        public int ShareRealizado { get; set; }
        public int PrecoPlanejado { get; set; }
        public int PrecoRealizado { get; set; }
        public int EstoquePlanejado { get; set; }
        public int EstoqueRealizado { get; set; }
        public string DataReferencia { get; set; }
        public string Aderente { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioAderenciaPesquisaRealizadoDTO
}
