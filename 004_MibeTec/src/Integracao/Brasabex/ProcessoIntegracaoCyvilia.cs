/*
 * Sends the pending clients to Cyvilia, then sends the order (budget) given by IdPedido after
 * checking stock for each of its items. Client sends always use the first base URL. Each order
 * uses the second URL when industria is set and the first URL otherwise. Every step writes into a
 * single Retorno, so a client failure can still decide the final result unless a stock check
 * replaces that object.
 */
using System;
using System.Collections.Generic;
using QualeMex.Integracao.Cyvilia;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using Context = SydeRo.Context;
using QualeMex.Integracao.Brasabex;


namespace MibeTec.Integracao.Brasabex
{
    public class ProcessoIntegracaoCyvilia
    {
        InsertPedidoBrasabexDTO Pedido;
        private readonly PedidoRepositorio _pedidoRepositorio;

        public ProcessoIntegracaoCyvilia()
        {
            Pedido = new InsertPedidoBrasabexDTO();
            _pedidoRepositorio = new PedidoRepositorio();
        }

        public Retorno Processo(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key, int IdPedido)
        {
            // The original first URL is kept here because the parameter is reassigned for each
            // order, which lets a non-industria order return to it after an industria one.
            var urlBase = URLBaseIntegracaoCyvilia;
            var retorno = new Retorno();

            //PROCESSO PARA ENVIAR CLIENTES
            var resultClienteIntegracao = new IntegracaoBusiness().SelectClienteIntegracaoCyvilia();
            if (resultClienteIntegracao.Sucesso)
            {
                foreach (var Cliente in resultClienteIntegracao.Data)
                {
                    var resultSendCliente = new IntegracaoBusiness().SendClienteCyvilia(Cliente, urlBase, Cyvilia_api_key, Cliente.idCliente);
                    // A failed client send does not stop the loop. Sucesso stays false, and the
                    // message from the last failing client is kept.
                    if (!resultSendCliente.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = resultSendCliente.Mensagem;
                    }
                }
            }

            //PROCESSO QUE ENVIA O PEDIDO (NO CASO ORÇAMENTO)
            var resultPedidoIntegracao = new IntegracaoBusiness().SelectPedidoIntegracaoCyvilia(IdPedido);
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

                    // A new list is created for each order and passed to every stock check for
                    // that order. This code only reads its count.
                    List<string> ProdutosNegativos = new List<string>();

                    foreach (var produto in pedidoCyvilia.itens)
                    {
                        var validaqtd = new IntegracaoBusiness().VerificaEstoqueProdutosPorCodigo(produto.idProduto.ToString(), produto.quantidade, URLBaseIntegracaoCyvilia, Cyvilia_api_key, ProdutosNegativos);
                        if (!validaqtd.Sucesso) {
                            // The stock check's Retorno replaces the shared one, which discards
                            // any earlier client message. After that, InsertPedidoCyvilia and the
                            // Data assignment write into this replacing object.
                            retorno = validaqtd;
                        }
                    }
                    // Both conditions must hold: a failed client send alone also leaves Sucesso
                    // false, so a non-empty ProdutosNegativos is required as well. The order's
                    // status is then changed with code 5204 and the method returns at once. This
                    // order is not sent, any later orders are skipped, and Data is not set.
                    if (!retorno.Sucesso && ProdutosNegativos.Count > 0) {
                        _pedidoRepositorio.AlteraStatusPedido(Convert.ToInt32(pedidoCyvilia.idExternalBudget), 5204, null, pedidoCyvilia, null);
                        retorno.Sucesso = false;
                        return retorno;
                    }

                    InsertPedidoCyvilia(pedidoCyvilia, URLBaseIntegracaoCyvilia, Cyvilia_api_key, retorno, Convert.ToInt32(pedidoCyvilia.idExternalBudget));
                }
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

            // The same rule applies as in the sibling process: only non-null Data with Sucesso
            // false is recorded as a failure.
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
