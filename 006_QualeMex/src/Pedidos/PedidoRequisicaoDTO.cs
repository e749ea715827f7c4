/*
 * Groups the data at the top of a request tree: header ids, Observacao and GUID, paired In and Out
 * readings of position, battery and network, device details, optional hierarchy ids, and three
 * child lists for items, stock and approvals.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Pedidos
{
    public class PedidoRequisicaoDTO : BaseDTO
    {
        #region Propriedades

        public int IdUsuario { get; set; }

        public int IdCliente { get; set; }

        public int IdEmpresa { get; set; }

        public int IdCondicaoPagamento { get; set; }

        public int IdTipoStatusPedido { get; set; }

        public int IdJsonRetorno { get; set; }

        public string Observacao { get; set; }

        public string GUID { get; set; }

        /// <summary>
        /// Coordinates are doubles; CheckIn and CheckOut, like the battery and network readings,
        /// are plain strings with no parsing here.
        /// </summary>
        public double LatitudeIn { get; set; }

        public double LongitudeIn { get; set; }

        public double LatitudeOut { get; set; }

        public double LongitudeOut { get; set; }

        public string CheckIn { get; set; }

        public string CheckOut { get; set; }

        public string BateriaIn { get; set; }

        public string BateriaOut { get; set; }

        public string RedeIn { get; set; }

        public string RedeOut { get; set; }

        public string ImeiPrimario { get; set; }

        public string ImeiSecundario { get; set; }

        public string NumeroTelefone { get; set; }

        public string NomeEquipamento { get; set; }

        public string VersaoApp { get; set; }

        public string VersaoSOAparelho { get; set; }

        /// <summary>
        /// These nullable ids may be null; the non-nullable ints above default to 0 when unset.
        /// </summary>
        public int? IdTipoStatusLocalizacaoIn { get; set; }

        public int? IdTipoStatusLocalizacaoOut { get; set; }

        public int? IdDiretoria { get; set; }

        public int? IdRegional { get; set; }

        public int? IdFilial { get; set; }

        public bool Bonificacao { get; set; }

        /// <summary>
        /// Nullable, so a request without IdPedidoPai keeps it null.
        /// </summary>
        public int? IdPedidoPai { get; set; }

        /// <summary>
        /// All three lists stay null until assigned.
        /// </summary>
        public List<PedidoItemRequisicaoDTO> ListaPedidoItemRequisicao { get; set; }

        public List<PedidoEstoqueRequisicaoDTO> ListaPedidoEstoqueRequisicao { get; set; }

        public List<PedidoAprovacaoDTO> ListaPedidoAprovacao { get; set; }
        #endregion
    }
}
