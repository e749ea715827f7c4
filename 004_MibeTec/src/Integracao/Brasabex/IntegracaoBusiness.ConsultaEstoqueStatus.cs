/*
 * Queries an external stock and order-status service through _integracaoRepositorio and turns its
 * JSON replies into DTOs wrapped in Retorno results. Each method blocks on the repository task via
 * .Result, parses the reply, reads its "search" array and uses only the first element. Stock is
 * looked up for one product or for every item of an order, and status by an integration code. Any
 * exception is caught and reported as Sucesso false with a fixed message instead of being
 * rethrown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Integracao.Brasabex;
using BelreVik.Pedidos;
using BelreVik.Produtos;
using System;
using System.Collections.Generic;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// The service is queried by product code, so the code is first loaded from IdProduto; an
        /// unknown product leaves Data unset without marking failure.
        /// </summary>
        public Retorno GetEstoqueProduto(int IdProduto, string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            Retorno retorno = new Retorno();
            try
            {
                WellaNix.Produtos.Produto Produto = _produtoRepositorio.SelectCodigoProdutoPorIdProduto(IdProduto);
                if (Produto != null)
                {
                    // Products with IdFamilia 117 are queried against the second base URL; every
                    // other product uses the first.
                    if (Produto.IdFamilia == 117)
                    {
                        URLBaseIntegracaoCyvilia = URLBaseIntegracaoCyvilia2;
                    }
                    // A reply without "search" makes the indexer return null, so ToString throws
                    // and control goes to the catch.
                    dynamic dynResult = JsonConvert.DeserializeObject(JObject.Parse(_integracaoRepositorio.GetEstoqueProduto(Produto.Codigo, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result)["search"].ToString());
                    if (dynResult != null)
                    {
                        ConsultaEstoqueDTO estoque = new ConsultaEstoqueDTO();
                        // Only "saldo" of the first result is read; an empty array makes the [0]
                        // index throw into the catch.
                        estoque.Estoque = Convert.ToInt32(dynResult[0]["saldo"].Value);
                        retorno.Data = estoque;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, so callers see only this generic message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar estoque!";
            }
            return retorno;
        }

        /// <summary>
        /// Unlike GetEstoqueProduto, each item's CodigoProduto is sent directly and there is no
        /// family-based URL switch.
        /// </summary>
        public Retorno<List<ConsultaEstoqueDTO>> GetEstoqueProdutoPedido(int IdPedido, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            Retorno<List<ConsultaEstoqueDTO>> retorno = new Retorno<List<ConsultaEstoqueDTO>>();
            List<ConsultaEstoqueDTO> listaconsultaestoque = new List<ConsultaEstoqueDTO>();
            try
            {

                PedidoDTO Pedido = _pedidoRepositorio.SelectPedidoPorId(IdPedido);
                if (Pedido != null)
                {
                    // One service call per item, in order; if any item fails, the catch runs
                    // before Data is set, so no partial list is returned.
                    foreach (var itempedido in Pedido.ListaPedidoItem)
                    {
                        dynamic dynResult = JsonConvert.DeserializeObject(JObject.Parse(_integracaoRepositorio.GetEstoqueProduto(itempedido.CodigoProduto, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result)["search"].ToString());
                        if (dynResult != null)
                        {
                            ConsultaEstoqueDTO estoque = new ConsultaEstoqueDTO();
                            estoque.Produto = itempedido.Produto;
                            estoque.QuantidadeItemPedido = itempedido.Quantidade;
                            estoque.Estoque = Convert.ToInt32(dynResult[0]["saldo"].Value);
                            listaconsultaestoque.Add(estoque);
                        }
                    }                    
                    // An order with no items still yields Data as an empty list.
                    retorno.Data = listaconsultaestoque;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar estoque!";
            }
            return retorno;
        }

        public Retorno<ConsultaStatusDTO> GetStatusPedido(string codigoIntegracao, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key)
        {
            Retorno<ConsultaStatusDTO> retorno = new Retorno<ConsultaStatusDTO>();
            try
            {
                JObject objResult = JObject.Parse(_integracaoRepositorio.GetStatusPedido(codigoIntegracao, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);
                // Here a missing "search" is checked explicitly rather than ending in an
                // exception.
                if (objResult["search"] != null)
                {
                    dynamic dynResult = JsonConvert.DeserializeObject(objResult["search"].ToString());
                    if (dynResult != null)
                    {
                        ConsultaStatusDTO statusPedido = new ConsultaStatusDTO();
                        // Status comes from the first result only, converted to a string.
                        statusPedido.Status = dynResult[0]["status"].Value.ToString();
                        retorno.Data = statusPedido;
                    }
                }
                else
                {
                    // This path sets Sucesso false but leaves Mensagem empty, unlike the catch.
                    retorno.Sucesso = false;
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar status do pedido!";
            }
            return retorno;
        }
    }
}
