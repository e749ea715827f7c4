/*
 * Turns one order-item request into a new active item row. InsertPedidoItem stamps the parent
 * order id onto the request, and InsertEntidade copies its price, quantity and GUID fields into a
 * fresh entity. The repository saves that entity with the caller's context, so the insert joins
 * any transaction the context has open. The new row's id, or a fixed error message, comes back in
 * a Retorno<int>.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Globalization;

namespace MibeTec.Pedidos
{
    public class PedidoItemBusiness : Base.BaseBusiness<QualeMex.Pedidos.PedidoItemRequisicaoDTO>
    {
        /// <summary>
        /// One repository per instance, created in the constructor and reused for every insert.
        /// </summary>
        readonly BelreVik.Pedidos.PedidoItemRepositorio _pedidoItemRepositorio;

        public PedidoItemBusiness()
        {
            _pedidoItemRepositorio = new BelreVik.Pedidos.PedidoItemRepositorio();
        }

        public Retorno<int> InsertPedidoItem(SydeRo.Context context, QualeMex.Pedidos.PedidoItemRequisicaoDTO pedidoItem,int IdPedido)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Overwrites the caller's DTO, so the request object still carries this order id
                // after the call.
                pedidoItem.IdPedido = IdPedido;
                WellaNix.Pedidos.PedidoItem pedidoItemInserir = _pedidoItemRepositorio.Save(context, InsertEntidade(pedidoItem));
                if (pedidoItemInserir != null)
                    retorno.Data = pedidoItemInserir.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Pedido";
                }
            }
            catch (Exception)
            {
                // Any exception, including one thrown by the save, ends with the same message as a
                // null save, so the cause is not returned.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Pedido";
            }

            return retorno;
        }

        private WellaNix.Pedidos.PedidoItem InsertEntidade(QualeMex.Pedidos.PedidoItemRequisicaoDTO pedidoItem)
        {
            // Ativo is forced true whatever the request holds; DataInclusao is the current local
            // time, since converting a DateTime value leaves it unchanged whatever the culture.
            var PedidoItem = new WellaNix.Pedidos.PedidoItem()
            {
                IdPedido = pedidoItem.IdPedido,
                IdProduto = pedidoItem.IdProduto,
                IdProdutoPreco = pedidoItem.IdProdutoPreco,
                Valor = pedidoItem.Valor,
                ValorComDesconto = pedidoItem.ValorComDesconto,
                ValorComAcrescimo = pedidoItem.ValorComAcrescimo,
                Quantidade = pedidoItem.Quantidade,
                QuantidadeBonificacao = pedidoItem.QuantidadeBonificacao,
                GUID = pedidoItem.GUID,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return PedidoItem;
        }
    }
}
