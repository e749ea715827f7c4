/*
 * Loads the orders selected for a Cyvilia code update and sends each one to Cyvilia, choosing one
 * of two base URLs per order. Processo runs the loop and hands each order to InsertPedidoCyvilia,
 * which writes only failures into the shared Retorno. A failed order does not stop the loop, so
 * the message left at the end comes from the last failing order.
 */
using System;
using QualeMex.Integracao.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using Context = SydeRo.Context;
using QualeMex.Integracao.Brasabex;


namespace MibeTec.Integracao.Brasabex
{
    public class ProcessoAtualizaCodigoPedidoCyvilia
    {
        InsertPedidoBrasabexDTO Pedido;
        private readonly PedidoRepositorio _pedidoRepositorio;

        public ProcessoAtualizaCodigoPedidoCyvilia()
        {
            Pedido = new InsertPedidoBrasabexDTO();
            _pedidoRepositorio = new PedidoRepositorio();
        }

        public Retorno Processo(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            // urlBase keeps the first URL because the parameter is overwritten inside the loop.
            // For example, after an industria order switches to the second URL, the next
            // non-industria order is set back to urlBase.
            var urlBase = URLBaseIntegracaoCyvilia;
            var retorno = new Retorno();
            
            var resultPedidoIntegracao = new IntegracaoBusiness().SelectAtualizaCodigoPedidoCyvilia();
            // When the selection fails, the Retorno is returned without Data and without the
            // selection's message.
            if (resultPedidoIntegracao.Sucesso)
            {
                //processo que envia os pedidos para Cyvilia
                foreach (var pedidoCyvilia in resultPedidoIntegracao.Data)
                {
                    //verifica se é industria para mudar id do sistema
                    if (pedidoCyvilia.industria)
                    {
                        URLBaseIntegracaoCyvilia = URLBaseIntegracaoCyvilia2;
                    }
                    else
                    {
                        URLBaseIntegracaoCyvilia = urlBase;
                    }

                    var idPedidoCyvilia = pedidoCyvilia.idPedido;

                    InsertPedidoCyvilia(pedidoCyvilia, URLBaseIntegracaoCyvilia, Cyvilia_api_key, retorno, Convert.ToInt32(pedidoCyvilia.idExternalBudget));
                }
                // Data holds the whole selection result, not the individual send results.
                retorno.Data = resultPedidoIntegracao;
            }

            return retorno;
        }

        /// <summary>
        /// Somente pega o retorno do resultado de inclusão do pedido
        /// </summary>
        private void InsertPedidoCyvilia(PayloadPedidoCyviliaDTO pedido, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, Retorno retorno, int idPedido)
        {
            var result = new IntegracaoBusiness().SendPedidoCyvilia(pedido, URLBaseIntegracaoCyvilia, Cyvilia_api_key, idPedido);

            // A result with null Data is ignored even if Sucesso is false. Only non-null Data with
            // Sucesso false marks the shared Retorno as failed and copies its message.
            if (!(result.Data == null))
            {
                if (!result.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = result.Mensagem;
                    return;
                }
            }
        }


    }
}
