/*
 * Holds a polar-chart payload: a labels array and datasets, each with a label, decimal values and
 * a single backgroundColor string.
 */
namespace QualeMex.Graficos
{
    public class GraficoPolarDTO
    {
        public string[] labels { get; set; }
        public datasetsPolarDTO[] data { get; set; }
    }

    public class datasetsPolarDTO
    {
        public string label { get; set; }
        public decimal[] data { get; set; }
        public string backgroundColor { get; set; }
    }

}
