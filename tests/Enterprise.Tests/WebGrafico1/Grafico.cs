using System;
using System.Linq;
using BririRex.Web.Grafico;
using Enterprise.Tests.Global;
using QualeMex.Graficos;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>The graph service as the web front end calls it, and the readings its tests share.</summary>
    public static class Grafico
    {
        public static IServiceWebGrafico Canal()
        {
            return Soap.Canal<IServiceWebGrafico>("ServiceWebGrafico.svc");
        }

        public static DateTime Hoje { get { return DateTime.Today; } }

        /// <summary>The values of one series of a column chart, by series name.</summary>
        public static decimal[] Serie(RetornoGraficoColunaDTO grafico, string nome)
        {
            return grafico.series.Single(s => s.name == nome).data;
        }

        public static decimal[] Serie(RetornoGraficoColunaDeitadoDTO grafico, string nome)
        {
            return grafico.series.Single(s => s.name == nome).data;
        }

        /// <summary>The values of a series by their category.</summary>
        public static System.Collections.Generic.Dictionary<string, decimal> PorCategoria(string[] categorias, decimal[] valores)
        {
            return categorias.Zip(valores, (c, v) => new { c, v }).ToDictionary(p => p.c, p => p.v);
        }

        /// <summary>The slices of a pie chart's only series, as name=value.</summary>
        public static string[] Fatias(RetornoGraficoPizzaDTO grafico)
        {
            return grafico.series.Single().data.Select(d => d.name + "=" + d.y.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
