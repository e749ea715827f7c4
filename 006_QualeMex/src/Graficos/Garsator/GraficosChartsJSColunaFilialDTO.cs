/*
 * Ties a branch name to a column-chart payload. It also defines a flat row of date, name, value,
 * colour and branch for per-branch time figures.
 */
namespace QualeMex.Graficos.Garsator
{
    public class GraficosChartsJSColunaFilialDTO
    {
        public string Filial { get; set; }
        public GraficosChartsJSColunaDTO GraficosCharts { get; set; }
    }

    public class GraficoTempoAtendimentoGarsatorDTO
    {
        public string Data { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        public string Cor { get; set; }
        public string Filial { get; set; }
    }

}
