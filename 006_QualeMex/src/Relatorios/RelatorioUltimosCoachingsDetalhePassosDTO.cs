/*
 * Leaf level: one named Passo with its decimal Nota, keyed by the IdAvaliacao it repeats from its
 * parent.
 */
namespace QualeMex.Relatorios
{
    #region RelatorioUltimosCoachingsDetalhePassosDTO

    public class RelatorioUltimosCoachingsDetalhePassosDTO
    {
        #region Propriedades
        public int IdAvaliacao { get; set; }

        public string Passo { get; set; }

        public decimal Nota { get; set; }
        #endregion Propriedades
    }
    #endregion RelatorioUltimosCoachingsDetalhePassosDTO
}
