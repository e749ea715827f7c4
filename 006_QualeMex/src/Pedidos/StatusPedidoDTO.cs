/*
 * Adds a Nome and an int Ordem to BaseDTO; neither carries CampoApp.
 */
using QualeMex.Base;

namespace QualeMex.Pedidos
{
    public class StatusPedidoDTO : BaseDTO
    {
        #region Propriedades

        public string Nome { get; set; }

        public int Ordem { get; set; }
        #endregion
    }
}
