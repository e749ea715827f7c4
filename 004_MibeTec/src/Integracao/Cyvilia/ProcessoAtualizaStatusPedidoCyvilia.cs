/*
 * Looks up the Cyvilia status of each order returned by SelectAtualizaPedidoCyvilia and records
 * the Faturado and Liberado statuses through PedidoRepositorio. Processo is the only entry point.
 * It picks one of two base URLs for each order and, when the selection succeeds, returns the
 * selection result as its data.
 */
using ZenraVel.Retornos;
using BelreVik.Pedidos;

namespace MibeTec.Integracao.Cyvilia
{
    public class ProcessoAtualizaStatusPedidoCyvilia
    {
        private QualeMex.Integracao.Brasabex.InsertPedidoBrasabexDTO Pedido;

        private readonly PedidoRepositorio _pedidoRepositorio;
        public ProcessoAtualizaStatusPedidoCyvilia()
        {
            Pedido = new QualeMex.Integracao.Brasabex.InsertPedidoBrasabexDTO();

            _pedidoRepositorio = new PedidoRepositorio();
        }

        public Retorno Processo(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            var retorno = new Retorno();
            // Keeps the first base URL because the parameter is overwritten inside the loop.
            // Without this copy, once an industria order switched to the second URL, every later
            // order would keep using it.
            var URLBaseAux = URLBaseIntegracaoCyvilia;

            var SelectAtualizaPedidoCyvilia = new MibeTec.Integracao.Brasabex.IntegracaoBusiness().SelectAtualizaPedidoCyvilia();
            if (SelectAtualizaPedidoCyvilia.Sucesso)
            {
                foreach (var schedule in SelectAtualizaPedidoCyvilia.Data)
                {
                    if (schedule.industria == true)
                        URLBaseIntegracaoCyvilia = URLBaseIntegracaoCyvilia2;
                    else
                        URLBaseIntegracaoCyvilia = URLBaseAux;

                    var getStatusPedido = new MibeTec.Integracao.Brasabex.IntegracaoBusiness().GetStatusPedido(schedule.CodigoIntegracao, URLBaseIntegracaoCyvilia, Cyvilia_api_key);
                    // A failed status lookup skips that order without changing retorno, so one
                    // failing order does not stop the others.
                    if (getStatusPedido.Sucesso)
                    {
                        // Only the exact strings Faturado and Liberado cause an update. Any other
                        // status, or the same word in different casing, leaves the order
                        // unchanged.
                        if (getStatusPedido.Data.Status == "Faturado") // Status faturado do pedido
                        {
                            _pedidoRepositorio.AlteraStatusPedidoEmitido(schedule.Id, 4605); //Atualiza Status pedido para Faturado
                        }
                        if (getStatusPedido.Data.Status == "Liberado") // Status liberado do pedido
                        {
                            _pedidoRepositorio.AlteraStatusPedidoEmitido(schedule.Id, 4604);
                        }
                    }
                }

                // Data holds the whole selection result, not the outcome for each order, and is
                // set only when the selection succeeded.
                retorno.Data = SelectAtualizaPedidoCyvilia;
            }
            return retorno;
        }
    }
}
