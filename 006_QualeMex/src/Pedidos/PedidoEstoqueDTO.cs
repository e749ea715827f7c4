/*
 * Pairs a Produto name with an int Estoque; IdPedido is the only property without CampoApp.
 */
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class PedidoEstoqueDTO
    {
        #region Propriedades

        public int IdPedido { get; set; }

        [CampoApp]
        public string Produto { get; set; }

        [CampoApp]
        public int Estoque { get; set; }
        #endregion
    }
}
