/*
 * Saves a stock line for an order. InsertPedidoEstoque writes the order id onto the incoming DTO,
 * InsertEntidade maps the DTO to an active PedidoEstoque entity, and the repository saves that
 * entity through the caller's Context. The saved entity's Id is returned in Retorno.Data. A null
 * save result and an exception both end as Sucesso = false with a message.
 */
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Globalization;
using SydeRo;
using QualeMex.Base;

namespace MibeTec.PedidoEstoques
{
    public class PedidoEstoqueBusiness : BaseBusiness<PedidoEstoqueRequisicaoDTO>
    {
        private readonly PedidoEstoqueRepositorio _PedidoEstoqueRepositorio;

        public PedidoEstoqueBusiness()
        {
            _PedidoEstoqueRepositorio = new PedidoEstoqueRepositorio();
        }

        public Retorno<int> InsertPedidoEstoque(Context context, PedidoEstoqueRequisicaoDTO pedidoEstoque, int IdPedido)
        {
            var retorno = new Retorno<int>();
            try
            {
                // The caller's DTO is changed in place, so it still carries this IdPedido after
                // the call returns.
                pedidoEstoque.IdPedido = IdPedido;
                var pedido = _PedidoEstoqueRepositorio.Save(context, InsertEntidade(pedidoEstoque));

                if (pedido != null)
                {
                    retorno.Data = pedido.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Pedido";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Only the exception message is kept; the stack trace is dropped.
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        private PedidoEstoque InsertEntidade(PedidoEstoqueRequisicaoDTO pedidoEstoque)
        {
            // Convert.ToDateTime returns a value that is already a DateTime as it is, so
            // DataInclusao holds the server's local time and the pt-br format provider does not
            // change it.
            var pedido = new PedidoEstoque()
            {
                IdPedido = pedidoEstoque.IdPedido,
               IdProduto = pedidoEstoque.IdProduto,
               Estoque = pedidoEstoque.Estoque,
               

                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
            return pedido;
        }
    }
}
