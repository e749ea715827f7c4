using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    #region PedidoAprovacaoDTO

    /// <summary>
    /// PedidoAprovacaoDTO;
    /// Última alterenação de Código: 01/09/2016
    /// </summary>
    public class PedidoAprovacaoDTO : BaseDTO
    {
        #region Propriedades

        /// <summary>
        /// Descreve Identificador do Pedido.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public int IdPedido { get; set; }

        /// <summary>
        /// Descreve o identificador do usuário.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public int IdUsuario { get; set; }

        /// <summary>
        /// Descreve o nome do usuário.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public string Usuario { get; set; }

        /// <summary>
        /// Descreve a justificativa.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public string Justificativa { get; set; }

        /// <summary>
        /// Descreve o identificador do Status do Pedido.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public int IdTipoStatusPedido { get; set; }

        /// <summary>
        /// Descreve o descrição do Status do Pedido.
        /// Última alteração de código:01/09/2016
        /// </summary>
        [CampoApp]
        public string TipoStatusPedido { get; set; }

        #endregion Propriedades
    }
    #endregion PedidoAprovacaoDTO
}
