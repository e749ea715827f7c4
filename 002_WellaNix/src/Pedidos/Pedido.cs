/*
 * Defines an order placed by a Usuario for a Cliente within an Empresa. It has a required
 * CondicaoPagamento, status and JsonRetorno, and optional integration status, Desconto, Diretoria,
 * Regional and Filial links. PedidoItem, PedidoEstoque and PedidoAprovacao rows refer back to it
 * through IdPedido. The remaining fields hold device state at check-in and check-out and
 * integration results.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security;
using WellaNix.Avaliacoes;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Pedidos
{
    public class Pedido : BaseEntidade
    {
        public int IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public int IdCliente { get; set; }
        [ForeignKey("IdCliente")]
        public virtual Cliente Cliente { get; set; }

        public int IdEmpresa { get; set; }
        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        public int IdCondicaoPagamento { get; set; }
        [ForeignKey("IdCondicaoPagamento")]
        public virtual CondicaoPagamento CondicaoPagamento { get; set; }

        public int IdTipoStatusPedido { get; set; }
        /// <summary>
        /// TipoStatusPedido, TipoStatusIntegracao and the two location statuses all point to the
        /// same Valor type; each attribute pairs one navigation with its own key column, which
        /// these names alone wouldn't let Entity Framework infer.
        /// </summary>
        [ForeignKey("IdTipoStatusPedido")]
        public virtual Valor TipoStatusPedido { get; set; }

        public int? IdTipoStatusIntegracao { get; set; }
        [ForeignKey("IdTipoStatusIntegracao")]
        public virtual Valor TipoStatusIntegracao { get; set; }

        /// <summary>
        /// Non-nullable, unlike IdJsonRetorno on Lead and HistoricoLead, so the relationship is
        /// required for every order.
        /// </summary>
        public int IdJsonRetorno { get; set; }
        [ForeignKey("IdJsonRetorno")]
        public virtual JsonRetorno JsonRetorno { get; set; }

        public string GUID { get; set; }      
        public string CodigoIntegracao { get; set; }
        public string ErroIntegracao { get; set; }
        public string Json { get; set; }
        public string Observacao { get; set; }
        public string NumeroPedido { get; set; }
        
        public int? IdDesconto { get; set; }
        [ForeignKey("IdDesconto")]
        public virtual Desconto Desconto { get; set; }

        public double LatitudeIn { get; set; }
        public double LongitudeIn { get; set; }
        public double LatitudeOut { get; set; }
        public double LongitudeOut { get; set; }
        /// <summary>
        /// CheckIn and CheckOut are non-nullable, so an order that has never been checked out still
        /// stores DateTime.MinValue unless a value is set.
        /// </summary>
        public DateTime CheckIn { get; set; }
        public DateTime CheckOut { get; set; }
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
        public int? IdTipoStatusLocalizacaoIn { get; set; }
        [ForeignKey("IdTipoStatusLocalizacaoIn")]
        public virtual Valor TipoStatusLocalizacaoIn { get; set; }
        public int? IdTipoStatusLocalizacaoOut { get; set; }
        [ForeignKey("IdTipoStatusLocalizacaoOut")]
        public virtual Valor TipoStatusLocalizacaoOut { get; set; }

        public int? IdDiretoria { get; set; }
        [ForeignKey("IdDiretoria")]
        public virtual Diretoria Diretoria { get; set; }

        public int? IdRegional { get; set; }
        [ForeignKey("IdRegional")]
        public virtual Regional Regional { get; set; }

        public int? IdFilial { get; set; }
        [ForeignKey("IdFilial")]
        public virtual Filial Filial { get; set; }

        public Boolean Bonificacao { get; set; }

        /// <summary>
        /// A plain nullable integer: no navigation or [ForeignKey] here links it to a parent
        /// Pedido.
        /// </summary>
        public int? IdPedidoPai { get; set; }
    }
}
