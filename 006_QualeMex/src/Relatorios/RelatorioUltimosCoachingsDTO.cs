/*
 * Top level of a three-level tree: hierarchy, user and cargo text plus a list of
 * RelatorioUltimosCoachingsDetalheDTO, which in turn lists step rows; the list starts null.
 */
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioUltimosCoachingsDTO

    public class RelatorioUltimosCoachingsDTO
    {
        #region Propriedades
    public string Diretoria { get; set; }

	public string Regional { get; set; }

	public string Filial { get; set; }

	
	public string Superior { get; set; }

	public string Usuario { get; set; }

	public string Cargo { get; set; }
	
        public List<RelatorioUltimosCoachingsDetalheDTO> ListaRelatorioUltimosCoachingsDetalhe { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUltimosCoachingsDTO
}
