using System;
using System.Collections.Generic;
using WellaNix.Produtos;
using Newtonsoft.Json;
using MibeTec.Base;
using QualeMex.Integracao.Brasabex;
using QualeMex.Produtos;
using ZenraVel.Retornos;
using QualeMex.Base;
using BelreVik.Integracao.Brasabex;
using BelreVik.Produtos;
using Newtonsoft.Json.Linq;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
    {
        /**
         * OPERAÇÃO : Método que verifica estoque de um produto
         * oriundo da integração com Cyvilia Erb's.
         * 
         * @param   int     IdProduto              -   Identificador do Produto
         * @param   int     Quantidade             -   Quantidade
         * @param   string  URLBaseIntegracaoCyvilia  -   URL base da integração da Cyvilia
         * @param   string  Cyvilia_api_key       -   API key da Cyvilia
         * @param   List<String> Lista de produtos sem estoque para preenchimento em caso de bloqueio.
         * 
         * @return  Retorno
         */
        public Retorno VerificaEstoqueProdutos(int IdProduto, int Quantidade, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, List<String> produtosSemEstoque)
        {
            Retorno retorno = new Retorno();

            try
            {
                Produto produto = _produtoRepositorio.SelectCodigoProdutoPorIdProduto(IdProduto);

                // An unknown IdProduto leaves the result at its default, so the product is not
                // blocked.
                if (produto != null)
                {
                    // Result blocks until the ERP response arrives. Any failure here, or a
                    // response with no search key, is caught below and reported as a query error.
                    JObject jsonObjetoProdutoCyvilia = JObject.Parse(_integracaoRepositorio.GetEstoqueProduto(produto.Codigo, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);

                    dynamic produtoCyviliaEstoque = JsonConvert.DeserializeObject<dynamic>(jsonObjetoProdutoCyvilia["search"].ToString());

                    if (produtoCyviliaEstoque != null)
                    {
                        // Only a saldo below the requested quantity is short; a saldo equal to it
                        // covers the request. Only the first entry of the search array is read,
                        // and its saldo is converted to int.
                        if (Convert.ToInt32(produtoCyviliaEstoque[0]["saldo"].Value) < Quantidade)
                        {
                            produtosSemEstoque.Add(produto.Nome);
                            // The product name is added before Sucesso is cleared, so the caller's
                            // list gathers every short product across repeated calls.
                            retorno.Sucesso = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception gives the same generic message, and any names already added to
                // produtosSemEstoque stay in the list.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar estoque!";
            }

            return retorno;
        }


        /**
         * OPERAÇÃO : Método que verifica estoque de um produto
         * oriundo da integração com Cyvilia Erb's por código do produto.
         * 
         * @param   String   codigoProduto          -   Código do Produto
         * @param   int      Quantidade             -   Quantidade
         * @param   string   URLBaseIntegracaoCyvilia  -   URL base da integração da Cyvilia
         * @param   string   Cyvilia_api_key       -   API key da Cyvilia
         * @param   List<String> Lista de produtos sem estoque para preenchimento em caso de bloqueio.
         * 
         * @return  Retorno
         */
        public Retorno VerificaEstoqueProdutosPorCodigo(string codigoProduto, int Quantidade, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, List<String> produtosSemEstoque)
        {
            Retorno retorno = new Retorno();

            try
            {
                JObject jsonObjetoProdutoCyvilia = JObject.Parse(_integracaoRepositorio.GetEstoqueProduto(codigoProduto, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result);

                dynamic produtoCyviliaEstoque = JsonConvert.DeserializeObject<dynamic>(jsonObjetoProdutoCyvilia["search"].ToString());

                if (produtoCyviliaEstoque != null)
                {
                    // Stock is accepted when saldo is at least Quantidade: saldo 5 with
                    // Quantidade 5 passes, saldo 4 gives Sucesso false. Unlike the id-based check,
                    // saldo is read as decimal here and the product's code is what goes into
                    // produtosSemEstoque.
                    if (Convert.ToDecimal(produtoCyviliaEstoque[0]["saldo"].Value) < Quantidade)
                    {
                        produtosSemEstoque.Add(codigoProduto);
                        retorno.Sucesso = false;
                    }
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar estoque!";
            }

            return retorno;
        }
    }
}
