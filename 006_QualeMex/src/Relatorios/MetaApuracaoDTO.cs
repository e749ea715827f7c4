/*
 * Record of per-user figures for a Filial and a DataReferencia. Every amount, from Objetivo
 * through Total, is a string, so sums or comparisons need parsing first.
 */
using ZenraVel.Atributos;

namespace QualeMex.Relatorios
{
    public class MetaApuracaoDTO
    {
        [CampoApp]
        public string Filial { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        [CampoApp]
        public string Usuario { get; set; }
        /// <summary>
        /// Indicador and Valor are the only members without CampoApp. Any code that selects members
        /// by that attribute will not see them.
        /// </summary>
        public string Indicador { get; set; }
        public string Valor { get; set; }
        [CampoApp]
        public string DataReferencia { get; set; }
        [CampoApp]
        public string Objetivo { get; set; }
        [CampoApp]
        public string Faturamento { get; set; }
        [CampoApp]
        public string CobrancaFaturamento { get; set; }
        [CampoApp]
        public string TrocaPonderado { get; set; }
        [CampoApp]
        public string TrocaReal { get; set; }
        [CampoApp]
        public string CobrancaTroca { get; set; }
        [CampoApp]
        public string FaturamentoTotal { get; set; }
        [CampoApp]
        public string Troca { get; set; }
        [CampoApp]
        public string Total { get; set; }
    }
}
