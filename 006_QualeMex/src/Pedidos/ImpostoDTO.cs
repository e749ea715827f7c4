/*
 * Adds Nome, Descricao, a decimal Valor and an IdTipoProporcao to BaseDTO, each marked CampoApp;
 * decimal keeps exact base-10 amounts.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class ImpostoDTO: BaseDTO
    {
        #region Propriedades

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Descricao { get; set; }

        [CampoApp]
        public decimal Valor { get; set; }

        [CampoApp]
        public int IdTipoProporcao { get; set; }
        #endregion
    }
}
