/*
 * Middle level: one evaluation's id, text client count, decimal Nota and DateTime Data, with a
 * list of step rows that repeat IdAvaliacao; the list starts null.
 */
using System;
using System.Collections.Generic;

namespace QualeMex.Relatorios
{
    #region RelatorioUltimosCoachingsDetalheDTO

    public class RelatorioUltimosCoachingsDetalheDTO
    {
        #region Propriedades
    public int IdAvaliacao { get; set; }

	public string QuantidadeClientes { get; set; }

	public decimal Nota { get; set; }

	public DateTime Data { get; set; }

        public List<RelatorioUltimosCoachingsDetalhePassosDTO> ListaRelatorioUltimosCoachingsDetalhePassos { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUltimosCoachingsDetalheDTO
}
