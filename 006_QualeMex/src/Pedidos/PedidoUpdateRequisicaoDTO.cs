using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    #region PedidoUpdateRequisicaoDTO
    /// <summary>
    /// Order update request; the nullable fields are left null when no value is sent.
    /// </summary>
    public class PedidoUpdateRequisicaoDTO : BaseDTO
    {
        #region Propriedades
        /// <summary>
        /// Descreve o Identificador do Usuário Representante
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public int IdUsuario { get; set; }

        /// <summary>
        /// Descreve o Identificador do Cliente
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public int IdCliente { get; set; }

        /// <summary>
        /// Descreve o Identificador do Empresa
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public int IdEmpresa { get; set; }

        /// <summary>
        /// Descreve o Identificador da Condição de Pagamento
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public int IdCondicaoPagamento { get; set; }

        /// <summary>
        /// Descreve o Identificador do Status do Pedido
        /// Última alteração de código: 06/09/2016
        /// </summary>
        public int IdTipoStatusPedido { get; set; }

        /// <summary>
        /// Descreve Observacao
        /// Última alteração de código: 13/08/2016
        /// </summary>
        public string Observacao { get; set; }

        /// <summary>
        /// Descreve o Identificador do Status da Localização de CheckIn (Requisicao Android).
        /// Última alteração de código: 30/09/2016
        /// </summary>
        public int? IdTipoStatusLocalizacaoIn { get; set; }

        /// <summary>
        /// Descreve o Identificador do Status da Localização de CheckOut (Requisicao Android).
        /// Última alteração de código: 30/09/2016
        /// </summary>
        public int? IdTipoStatusLocalizacaoOut { get; set; }

        /// <summary>
        /// Descreve se o pedido ser bonificado
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public bool Bonificacao { get; set; }

        /// <summary>
        /// Descreve o Identificador do Pedido Pai
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public int? IdPedidoPai { get; set; }

        #region CheckIn,CheckOut
        /// <summary>
        /// Descreve o CheckIn do Cliente
        /// Última alteração de código:07/10/2015
        /// </summary>
        public string CheckIn { get; set; }

        /// <summary>
        /// Descreve o CheckOut do Cliente
        /// Última alteração de código:07/10/2015
        /// </summary>
        public string CheckOut { get; set; }
        #endregion CheckIn,CheckOut	

        /// <summary>
        /// Descreve a lista de ItemPedidoRequisicao
        /// Última alteração de código: 09/08/2016
        /// </summary>
        public List<PedidoItemRequisicaoDTO> ListaPedidoItemRequisicao { get; set; }

        /// <summary>
        /// Descreve a lista de PedidoAprovacao
        /// Última alteração de código: 30/07/2015
        /// </summary>
        public List<PedidoAprovacaoDTO> ListaPedidoAprovacao { get; set; }
        #endregion Propriedades
    }
    #endregion PedidoUpdateRequisicaoDTO
}
