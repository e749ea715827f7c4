/*
 * Flat form of SugestaoPedidoDTO: each object pairs one IdCliente with one IdProduto and its int
 * Media.
 */
namespace QualeMex.Pedidos
{
    public class SelectSugestaoPedidoDTO
    {
        #region Propriedades

        public int IdCliente { get; set; }

        public int IdProduto { get; set; }

        public int Media { get; set; }
        #endregion
    }
}
