/*
 * Defines chart payloads whose lowercase members (labels, data, label, borderColor,
 * backgroundColor, type, fill, tension) are written as those exact keys by a serializer that keeps
 * property names. Each payload pairs a labels array with an array of nested dataset objects that
 * hold decimal arrays. Flat rows for column values and simple counts sit beside the payloads.
 */
namespace QualeMex.Graficos
{
    /// <summary>
    /// This class is internal, so it is usable only inside this assembly; each of its datasets
    /// carries a second decimal series in dataSecundaria.
    /// </summary>
    internal class GraficosChartsJSColunaDuplaDTO
    {
        public string[] labels { get; set; }
        public datasetsColuna[] data { get; set; }

        public class datasetsColuna
        {
            public string label { get; set; }
            public decimal[] data { get; set; }
            public decimal[] dataSecundaria { get; set; }
            public string borderColor { get; set; }
            public string backgroundColor { get; set; }
            /// <summary>
            /// type defaults to "bar" here, while the public GraficosChartsJSColunaDTO dataset
            /// leaves type null unless it is set.
            /// </summary>
            public string type { get; set; } = "bar";
        }
    }

    public class RetornoGraficosChartsJSColunaDTO
    {
        public string Data { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        public string Cor { get; set; }
    }

    public class RetornoIndicadorSimplesQtdDTO
    {
        public int Qtde { get; set; }
        public string Nome { get; set; }
        public string ClassFont { get; set; }
        public string Layout { get; set; }
    }

    public class GraficosChartsJSLinhaDTO
    {
        public string[] labels { get; set; }
        public datasetsLinha[] data { get; set; }

        public class datasetsLinha
        {
            public string label { get; set; }
            public decimal[] data { get; set; }
            /// <summary>
            /// tension starts at 0.1m on every new line dataset unless it is overwritten.
            /// </summary>
            public decimal tension { get; set; } = .1m;
            public string borderColor { get; set; }
            public bool fill { get; set; }
        }
    }

    public class GraficosChartsJSColunaDTO
    {
        public string[] labels { get; set; }
        public datasetsColuna[] data { get; set; }

        public class datasetsColuna
        {
            public string label { get; set; }
            public decimal[] data { get; set; }
            public string borderColor { get; set; }
            public string backgroundColor { get; set; }
            public string type { get; set; }
            /// <summary>
            /// fill is nullable, so a dataset can leave it unset instead of forcing false.
            /// </summary>
            public bool? fill { get; set; }
        }


    }


}
