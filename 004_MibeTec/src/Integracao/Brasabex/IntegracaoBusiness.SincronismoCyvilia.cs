/*
 * Partial IntegracaoBusiness members that move data between the local database and two Cyvilia
 * endpoints, with every public method wrapping its work in a Retorno and turning any exception
 * into a failed result with a message. Client portfolio data is pulled from both endpoints, tagged
 * as retail or industry, staged in CargaCarteiraClienteCyvilia and then processed by
 * CargaCarteiraClienteBusiness.Carga. Orders and clients are pushed through
 * _integracaoRepositorio, and the response codes decide which status or integration id is written
 * back through _pedidoRepositorio or _clienteRepositorio. Stock checks pick the endpoint from the
 * product's family and add short products to a caller-supplied list.
 */
using MibeTec.Base;
using MibeTec.Cargas.Cyvilia;
using QualeMex.Integracao.Cyvilia;
using QualeMex.Produtos;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using StatusPedidoEnum = ZenraVel.Enums.EnumTipoStatusPedido;
using BelreVik.Clientes;
using BelreVik.Integracao.Brasabex;
using BelreVik.Pedidos;
using BelreVik.Produtos;
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QualeMex.Base;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
    {

        /// <summary>
        /// Fetches the client portfolio from both base URLs with the same key, rebuilds the staging
        /// table from the two result sets and returns whatever Carga returns.
        /// </summary>
        public Retorno CargaCyviliaCarteiraCliente(string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key)
        {
            var retorno = new Retorno();

            try
            {

                var jsonCyvilia = _integracaoRepositorio.CargaCyviliaCarteiraCliente(URLBaseIntegracaoCyvilia, Cyvilia_api_key);

                var jsonCyvilia2 = _integracaoRepositorio.CargaCyviliaCarteiraCliente(URLBaseIntegracaoCyvilia2, Cyvilia_api_key);

                // Both responses must be JSON objects with a "search" array. Both are fetched and
                // parsed before anything is truncated, so a failed request or a missing key throws
                // first and leaves the staged rows untouched.
                var responseCyviliaVarejo = (List<dynamic>)JsonConvert.DeserializeObject<List<dynamic>>(JObject.Parse(jsonCyvilia.Result)["search"].ToString());

                var responseCyviliaIndustria = (List<dynamic>)JsonConvert.DeserializeObject<List<dynamic>>(JObject.Parse(jsonCyvilia2.Result)["search"].ToString());

                // The table is cleared only when at least one source returned rows. If both are
                // empty, the old rows stay and Carga still runs on them.
                if (responseCyviliaVarejo.Any() || responseCyviliaIndustria.Any())
                {
                    using (var contexto = new Context())
                    {

                        contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaCarteiraClienteCyvilia]");

                    }
                }

                if (responseCyviliaVarejo.Any())
                {
                    foreach (var item in responseCyviliaVarejo)
                    {
                        // The dynamic items get the origin flags added before insertion, so each
                        // staged row records which endpoint it came from: the first URL is retail
                        // and the second is industry.
                        item.Varejo = true;
                        item.Industria = false;

                        new CargaCarteiraClienteBusiness().Insert(item);
                    }
                }

                if (responseCyviliaIndustria.Any())
                {
                    foreach (var item in responseCyviliaIndustria)
                    {
                        item.Varejo = false;
                        item.Industria = true;

                        new CargaCarteiraClienteBusiness().Insert(item);
                    }
                }

                // Carga replaces the local Retorno, so its Sucesso and Mensagem become this
                // method's result.
                retorno = new CargaCarteiraClienteBusiness().Carga();

            }
            catch (Exception err1)
            {
                // Any exception from fetching, parsing, truncating, inserting or Carga ends up
                // here. Rows already inserted before the failure stay in the table.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCarteiraCliente - Message: " + err1.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Delegates the bulk load to the repository. On success it returns a new Retorno with its
        /// default values.
        /// </summary>
        public Retorno BulkCargaCyvilia()
        {
            var retorno = new Retorno();

            try
            {
                _integracaoRepositorio.BulkCargaCyvilia();
            }
            catch (Exception err1)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCarteiraCliente - Message: " + err1.Message;
            }

            return retorno;
        }

        public Retorno BulkCargaCarteiraClienteCyvilia()
        {
            var retorno = new Retorno();

            try
            {
                _integracaoRepositorio.BulkCargaCarteiraClienteCyvilia();
            }
            catch (Exception err1)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCarteiraCliente - Message: " + err1.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Like the other Select methods, leaves Data unset when the repository call throws and
        /// reports only a fixed message.
        /// </summary>
        public Retorno<List<PayloadPedidoCyviliaDTO>> SelectPedidoIntegracaoCyvilia(int IdPedido)
        {
            var retorno = new Retorno<List<PayloadPedidoCyviliaDTO>>();
            try
            {
                retorno.Data = _integracaoRepositorio.SelectPedidoIntegracaoCyvilia(IdPedido);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }
            return retorno;
        }

        public Retorno<List<PayloadClienteCyviliaDTO>> SelectClienteIntegracaoCyvilia()
        {
            var retorno = new Retorno<List<PayloadClienteCyviliaDTO>>();
            try
            {
                retorno.Data = _integracaoRepositorio.SelectClienteIntegracaoCyvilia();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }
            return retorno;
        }

        public Retorno<List<SelectAtualizaPedidoCyviliaDTO>> SelectAtualizaPedidoCyvilia()
        {
            var retorno = new Retorno<List<SelectAtualizaPedidoCyviliaDTO>>();
            try
            {
                retorno.Data = _integracaoRepositorio.SelectAtualizaPedidoCyvilia();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }
            return retorno;
        }

        public Retorno<List<PayloadPedidoCyviliaDTO>> SelectAtualizaCodigoPedidoCyvilia()
        {
            var retorno = new Retorno<List<PayloadPedidoCyviliaDTO>>();
            try
            {
                retorno.Data = _integracaoRepositorio.SelectAtualizaCodigoPedidoCyvilia();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }
            return retorno;
        }

        /// <summary>
        /// Sends one order and records the outcome on the local order identified by idPedido, not
        /// on any id inside the payload.
        /// </summary>
        public Retorno SendPedidoCyvilia(PayloadPedidoCyviliaDTO pedido, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, int idPedido)
        {
            var retorno = new Retorno();
            try
            {
                var response = _integracaoRepositorio.SendPedidoCyvilia(pedido, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result;

                // Codes 200, 201 and 300 all mark the order IntegradoComSucesso and store the
                // returned id_orcamento. Any other code marks it ErroIntegracao with the response
                // message.
                if (response?.code == 200 || response?.code == 201)
                {
                    using (Context ctx = new Context())
                    {

                        _pedidoRepositorio.AlteraStatusPedido(idPedido, (int)StatusPedidoEnum.IntegradoComSucesso, null, pedido, response.id_orcamento);

                    }

                }
                else if (response?.code == 300)
                {
                    _pedidoRepositorio.AlteraStatusPedido(idPedido, (int)StatusPedidoEnum.IntegradoComSucesso, null, pedido, response.id_orcamento);
                }
                else
                {
                    // When response is null, the null-conditional checks above fall through to
                    // this branch, and reading response.message throws. The catch then returns the
                    // generic send error, and no status is written.
                    _pedidoRepositorio.AlteraStatusPedido(idPedido, (int)StatusPedidoEnum.ErroIntegracao, response.message, pedido, null);
                }


            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao enviar o pedido!";
            }

            return retorno;
        }

        /// <summary>
        /// Creates the client remotely, falling back to an update when the remote side reports it
        /// already exists, and stores the returned remote id on the local client IdCliente.
        /// </summary>
        public Retorno SendClienteCyvilia(PayloadClienteCyviliaDTO cliente, string URLBaseIntegracaoCyvilia, string Cyvilia_api_key, int IdCliente)
        {
            var retorno = new Retorno();
            try
            {
                var response = _integracaoRepositorio.SendClienteCyvilia(cliente, URLBaseIntegracaoCyvilia, Cyvilia_api_key);

                // response.Result is read again on each access. Codes other than 200, 201 and this
                // specific 400 change nothing, and the method still returns the default Retorno.
                if (response.Result.code == 201 || response.Result.code == 200)
                {


                    using (Context ctx = new Context())
                    {
                        _clienteRepositorio.AlteraClienteIntegracaoCyvilia(IdCliente, response.Result.id_cliente);
                    }

                }

                // The PUT retry depends on an exact match of this message text. If the text
                // differs in any way, the client is left unsynchronised.
                if (response.Result.code == 400 && response.Result.message == "Dados recebidos inválidos, verifique e envie novamente --- cliente já cadastrado mude o método para PUT")
                {
                    var responsePut = _integracaoRepositorio.PutClienteCyvilia(cliente, URLBaseIntegracaoCyvilia, Cyvilia_api_key).Result;

                    // Only 202 counts as a successful update. Any other PUT code is ignored
                    // silently.
                    if (responsePut.code == 202)
                    {
                        using (Context ctx = new Context())
                        {
                            _clienteRepositorio.AlteraClienteIntegracaoCyvilia(IdCliente, responsePut.id_cliente);
                        }
                    }

                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar novo cliente!";
            }

            return retorno;
        }

        /// <summary>
        /// Checks whether the remote balance covers Quantidade. If it does not, the product is
        /// appended to produtosSemEstoque, which the caller owns and can share across calls to
        /// collect every short product.
        /// </summary>
        public Retorno VerificaEstoqueProdutosInsertUpdate(int IdProduto, int Quantidade, string URLBaseIntegracaoCyvilia, string URLBaseIntegracaoCyvilia2, string Cyvilia_api_key, List<ProdutoDTO> produtosSemEstoque)
        {
            var retorno = new Retorno();
            try
            {
                // An unknown IdProduto returns the default Retorno without any lookup.
                Produto produto = _produtoRepositorio.SelectCodigoProdutoPorIdProduto(IdProduto);

                if (produto != null)
                {
                    // Products whose IdFamilia is 117 are queried against the second base URL. The
                    // override only changes the local parameter copy.
                    if (produto.IdFamilia != null && produto.IdFamilia == 117)
                    {
                        URLBaseIntegracaoCyvilia = URLBaseIntegracaoCyvilia2;
                    }

                    var json = _integracaoRepositorio.GetEstoqueProduto(produto.Codigo, URLBaseIntegracaoCyvilia, Cyvilia_api_key);
                    var responseJson = (dynamic)JsonConvert.DeserializeObject<dynamic>(JObject.Parse(json.Result)["search"].ToString());

                    // Only the first element's "saldo" is compared. For example, a saldo of 3 with
                    // Quantidade 5 adds the product, while a saldo of 5 does not. An empty
                    // "search" array throws on index 0 and ends in the catch.
                    if (responseJson != null && Convert.ToInt32(responseJson[0]["saldo"].Value) < Quantidade )
                    {
                        produtosSemEstoque.Add(new ProdutoDTO
                        {
                            Id = produto.Id,
                            Nome = produto.Nome
                        });

                        // Sucesso is set to false with no Mensagem, so callers can tell a shortage
                        // apart from a query error, which also sets a message.
                        retorno.Sucesso = false;
                        
                    }
                }
            }
            catch (Exception)
            {
                // A failed stock query does not add the product to produtosSemEstoque. Callers
                // only learn of it through this result.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao consultar estoque!";
            }
            return retorno;
        }
    }
}
