/*
 * Saves the link between one order item and one discount. InsertPedidoItemDesconto writes the item
 * id onto the DTO and maps it with InsertEntidade into an active PedidoItemDesconto. It then saves
 * the entity through the caller's Context and returns the new Id in Retorno.Data. A null save
 * result and an exception both become Sucesso = false with a message.
 */
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Globalization;
using SydeRo;

namespace MibeTec.PedidoItemDescontos
{
    public class PedidoItemDescontoBusiness : BaseBusiness<PedidoItemDescontoRequisicaoDTO>
    {
        private readonly PedidoItemDescontoRepositorio _pedidoItemDescontoRepositorio;

        public PedidoItemDescontoBusiness()
        {
            _pedidoItemDescontoRepositorio = new PedidoItemDescontoRepositorio();
        }

        public Retorno<int> InsertPedidoItemDesconto(Context context, PedidoItemDescontoRequisicaoDTO pedidoItemDesconto, int IdPedidoItem)
        {
            var retorno = new Retorno<int>();
            try
            {
                // This overwrites any IdPedidoItem already on the DTO, and the caller's object
                // keeps the new value.
                pedidoItemDesconto.IdPedidoItem = IdPedidoItem;
                var pedido = _pedidoItemDescontoRepositorio.Save(context, InsertEntidade(pedidoItemDesconto));

                if (pedido != null)
                {
                    retorno.Data = pedido.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    // This message is the same one the order-level business classes use, so it
                    // does not show which entity failed.
                    retorno.Mensagem = "Erro ao Salvar Pedido";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private PedidoItemDesconto InsertEntidade(PedidoItemDescontoRequisicaoDTO pedidoItemDesconto)
        {
            // DataInclusao is the unchanged local DateTime.Now, because converting a DateTime to
            // DateTime ignores the culture provider.
            var pedido = new PedidoItemDesconto()
            {
                IdPedidoItem = pedidoItemDesconto.IdPedidoItem,
                IdDesconto = pedidoItemDesconto.IdDesconto,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
            return pedido;
        }
    }
}
