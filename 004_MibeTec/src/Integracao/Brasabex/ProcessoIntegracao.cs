/*
 * Sends pending orders to the ERP over REST and records their status. Processo asks
 * IntegracaoBusiness for the orders to integrate. For each one it posts the header, posts the
 * items only when the header is accepted, and then queries the order status. One Retorno is passed
 * through all private steps as an error sink; any step may set Sucesso to false and overwrite
 * Mensagem, so after the loop it holds the last failure seen. Every endpoint comes from
 * appSettings through Endereco, with a built-in default.
 */
using MibeTec.Integracao.Brasabex;
using SydeRo;
using QualeMex.Integracao.Brasabex;
using WellaNix.Integracao.Brasabex;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace MibeTec.Integracao.Brasabex
{
    public class ProcessoIntegracao
        {
        private InsertPedidoBrasabexDTO Pedido;

        public ProcessoIntegracao()
            {
            Pedido = new InsertPedidoBrasabexDTO();
            }

        /// <summary>
        /// When the order query fails, the caller gets the untouched new Retorno: the query's own
        /// error message and data are not copied into it.
        /// </summary>
        public Retorno Processo(AutenticacaoBrasabexDTO autenticacao)
            {
            Retorno retornoProcesso = new Retorno();
            #region <CONSULTAR LISTA PEDIDOS A INTEGRAR>
            Retorno<List<InsertPedidoBrasabexDTO>> retorno = new IntegracaoBusiness().SelectPedidoIntegracaoBrasabex();
            if (retorno.Sucesso)
                {
                // Orders are processed in list order, and a failure on one does not stop the loop;
                // later orders still run and can replace the earlier Mensagem.
                foreach (InsertPedidoBrasabexDTO itemPedido in retorno.Data)
                    {
                    new IntegracaoBusiness().TesteBD(itemPedido);
                    #region <PEDIDOS>
                    InsertPedidoBrasabex(autenticacao, itemPedido, retornoProcesso);
                    // Runs for every order, even when the header insert failed or only a status
                    // was recorded.
                    SelectStatusPedidoBrasabex(autenticacao, itemPedido, retornoProcesso);
                    #endregion
                    }
                // Data carries the whole query result, not the per-order outcomes.
                retornoProcesso.Data = retorno;
                }
            #endregion
            return retornoProcesso;
            }

        private void InsertPedidoBrasabex(AutenticacaoBrasabexDTO autenticacao, InsertPedidoBrasabexDTO pedido, Retorno retorno)
            {
            Retorno<SelectStatusPedidoBrasabexDTO> retornoInsertPedidoBrasabex = new IntegracaoBusiness().InsertPedidoBrasabex(pedido, Endereco("URLIntegracaoBrasabexPedido", "http://erp.example:8081/SSSale/rest/PSSSalePed003"));
            // A header counts as accepted only if Data is present and Concluido is true. Sucesso
            // is checked only inside that branch, so a concluded but unsuccessful result stops
            // before any items are sent.
            if (retornoInsertPedidoBrasabex.Data != null && retornoInsertPedidoBrasabex.Data.Concluido)
                {
                if (!retornoInsertPedidoBrasabex.Sucesso)
                    {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoInsertPedidoBrasabex.Mensagem;
                    return;
                    }

                // A null item list skips the item step; an empty list reaches
                // InsertPedidoItemBrasabex and does nothing there.
                if (pedido.ListaInsertPedidoItemBrasabex != null)
                    {
                    InsertPedidoItemBrasabex(Endereco("URLIntegracaoBrasabexPedidoItem", "http://erp.example:8081/SSSale/rest/PSSSalePed004"), autenticacao, pedido, retorno);
                    }
                }
            else
                {
                // Null Data or a non-concluded result goes to the status-recording path instead,
                // which receives both the order and the raw insert result.
                InsertStatusPedidoBrasabex(pedido, retornoInsertPedidoBrasabex, retorno);
                }
            }

        private void InsertPedidoItemBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao, InsertPedidoBrasabexDTO pedido, Retorno retorno)
            {
            if (pedido.ListaInsertPedidoItemBrasabex.Any())
                {
                foreach (var itemPedidoERP in pedido.ListaInsertPedidoItemBrasabex)
                    {
                    Retorno<SelectStatusPedidoBrasabexDTO> retornoInsertPedidoItemBrasabex = new IntegracaoBusiness().InsertPedidoItemBrasabex(itemPedidoERP, URLBase);
                    // Stops at the first item that fails or is not concluded. Items after it are
                    // not sent, and items already sent stay sent.
                    if (!retornoInsertPedidoItemBrasabex.Sucesso || !retornoInsertPedidoItemBrasabex.Data.Concluido)
                        {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoInsertPedidoItemBrasabex.Mensagem;
                        return;
                        }
                    }
                }
            }

        private void SelectStatusPedidoBrasabex(AutenticacaoBrasabexDTO autenticacao, InsertPedidoBrasabexDTO pedido, Retorno retorno)
            {
            Retorno<SelectStatusPedidoBrasabexDTO> retornoSelectStatusPedidoBrasabex = new IntegracaoBusiness().SelectStatusPedidoBrasabex(pedido, Endereco("URLIntegracaoBrasabexStatusPedido", "http://203.0.113.10:8081/sssale/rest//PSSSalePed003Status"));
            if (!retornoSelectStatusPedidoBrasabex.Sucesso)
                {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoSelectStatusPedidoBrasabex.Mensagem;
                return;
                }
            }

        private void InsertStatusPedidoBrasabex(InsertPedidoBrasabexDTO pedido, Retorno<SelectStatusPedidoBrasabexDTO> retornoStatus, Retorno retorno)
            {
            new IntegracaoBusiness().InsertStatusPedidoBrasabex(pedido, retornoStatus, retorno);
            }

        /// <summary>
        /// The ERP address kept in appSettings under chave, or padrao when the setting is absent.
        /// </summary>
        private static string Endereco(string chave, string padrao)
            {
            string endereco = ConfigurationManager.AppSettings[chave];
            // Empty values count as missing, so a key that is present but empty still falls back.
            // Example: a setting of "" for URLIntegracaoBrasabexPedido yields the default order
            // endpoint.
            return string.IsNullOrEmpty(endereco) ? padrao : endereco;
            }

        }
    }
