/*
 * Report kinds coded 1600 to 1609, each with a Description attribute that holds its display text
 * with accents and spaces.
 */
using System.ComponentModel;
namespace ZenraVel.Enums
{
    /// <summary>
    /// ToString still returns the bare member name, such as SinteticoShareDeGondola; the
    /// Description text has to be read through reflection.
    /// </summary>
    public enum EnumTipoRelatorio
    {
        [Description("Analítico")]
        Analitico = 1600,
        [Description("Sintético Preço")]
        SinteticoPreco = 1601,
        [Description("Sintético Ruptura")]
        SinteticoRuptura = 1602,
        [Description("Sintético Share de Gôndola")]
        SinteticoShareDeGondola = 1603,
        [Description("Sintético Ação no PDV")]
        SinteticoAcaoNoPDV = 1604,
        [Description("Check-In PDV")]
        CheckInPDV = 1605,
        [Description("Check-In PDV Geral")]
        CheckInPDVGeral = 1606,
        [Description("Pesquisa Unificada")]
        PesquisaUnificada = 1607,
        [Description("Relatório Preço")]
        RelatorioPreco = 1608,
        [Description("Check-In Check-Out")]
        CheckInCheckOut = 1609
    }
}
