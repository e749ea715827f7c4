/*
 * Carries one line per user and item, with every property marked CampoApp.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region RetornoRealizadoBonusVendasDTO
    public class RetornoRealizadoBonusVendasDTO
    {
        #region Propriedades
        [CampoApp]
        public int IdUsuario { get; set; }

        [CampoApp]
        public string Usuario { get; set; }

        [CampoApp]
        public string Item { get; set; }

        [CampoApp]
        public int TipoPorcentagem { get; set; }

        [CampoApp]
        public string Porcentagem { get; set; }

        [CampoApp]
        public string ValorAtingimento { get; set; }

        /// <summary>
        /// RealQuantidade is the only numeric measure; Porcentagem, ValorAtingimento and
        /// ValorRemuneracao are strings, so arithmetic on them means parsing text first, and
        /// TipoPorcentagem is a separate integer code.
        /// </summary>
        [CampoApp]
        public decimal RealQuantidade { get; set; }

        [CampoApp]
        public string ValorRemuneracao { get; set; }
        #endregion Propriedades
    }
    #endregion RetornoRealizadoBonusVendasDTO
}
