/*
 * Pairs an IdTipoStatusPedido with a Nome and a Cor string; it does not derive from BaseDTO.
 */
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class TabsPedidoDTO
    {
        #region Propriedades

        [CampoApp]
        public int IdTipoStatusPedido { get; set; }

        [CampoApp]
        public string Nome { get; set; }

        [CampoApp]
        public string Cor { get; set; }
        #endregion
    }
}
