/*
 * Copies data between the local database and a remote ERP service in both directions. Each load
 * method empties one staging table and fetches a named dataset through IntegracaoRepositorio. It
 * parses the reply (JSON, or a SOAP XML envelope in the last method) into DTOs and inserts them
 * one by one through a per-entity business class. The order methods map a local order or item to a
 * request DTO, post it, and parse the JSON status reply. They then write the outcome onto the
 * Pedidos or PedidoItems row whose NumeroPedido equals PedGuid. Public methods catch every
 * exception and report it through Retorno's Sucesso and Mensagem instead of throwing, and the load
 * methods need the AutenticacaoBrasabexDTO that SelectAutenticacaoBrasabex produces.
 */
using AutoMapper;
using Newtonsoft.Json;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Integracao.Brasabex;
using QualeMex.Integracao.Brasabex.Cargas;
using WellaNix.Integracao.Brasabex;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Integracao.Brasabex;
using BelreVik.Pedidos;
using BelreVik.Produtos;
using BelreVik.Sports;
using static QualeMex.Integracao.Brasabex.Cargas.ProdutoBrasabexSapiensDTO;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using SydeRo;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// Every remote call in this class goes through this repository, and its asynchronous
        /// results are consumed by blocking on .Result.
        /// </summary>
        private readonly IntegracaoRepositorio _integracaoRepositorio;

        private readonly AlunoRepositorio _alunoRepositorio;
        private readonly PedidoRepositorio _pedidoRepositorio;
        private readonly ClienteRepositorio _clienteRepositorio;
        private readonly ProdutoRepositorio _produtoRepositorio;

        /// <summary>
        /// Each instance builds its own repositories with parameterless constructors; nothing is
        /// injected from outside.
        /// </summary>
        public IntegracaoBusiness()
        {
            _integracaoRepositorio = new IntegracaoRepositorio();

            _alunoRepositorio = new AlunoRepositorio();
            _pedidoRepositorio = new PedidoRepositorio();
            _clienteRepositorio = new ClienteRepositorio();
            _produtoRepositorio = new ProdutoRepositorio();
        }

        /// <summary>
        /// Returns the deserialized authentication payload in Data. On any failure, including a
        /// remote error surfaced through .Result as an AggregateException, Data stays unset and
        /// Sucesso is false with a fixed message that drops the exception detail.
        /// </summary>
        public Retorno<AutenticacaoBrasabexDTO> SelectAutenticacaoBrasabex(InsertAutenticacaoBrasabexDTO autenticacao, string URLBase)
        {
            var retorno = new Retorno<AutenticacaoBrasabexDTO>();

            try
            {
                // Blocking on .Result makes the method synchronous; the raw response string goes
                // unchanged to the serializer.
                var result = _integracaoRepositorio.SelectAutenticacaoBrasabex(autenticacao, URLBase).Result;
                var serializa = new JavaScriptSerializer();
                retorno.Data = serializa.Deserialize<AutenticacaoBrasabexDTO>(result);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao realizar a autenticação!";
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the user staging table: truncate, fetch the dataset named UsuarioSimadri,
        /// deserialize it to UsuarioBrasabexDTO and insert row by row. Rows inserted before a
        /// failure remain, so an exception halfway through leaves a partial load, and Mensagem
        /// carries the method name plus the exception text.
        /// </summary>
        public Retorno SelectUsuarioBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    // The truncate runs in its own short-lived context and takes effect before the
                    // remote fetch begins.
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuarioBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "UsuarioSimadri").Result;
                var serializa = new JavaScriptSerializer();

                // If the reply is the JSON literal null, Deserialize yields null and the foreach
                // throws, which the catch reports as a failure.
                var usuario = serializa.Deserialize<List<UsuarioBrasabexDTO>>(result);

                foreach (var usu in usuario)
                {
                    // A fresh business instance is created for every element, so each row is
                    // inserted by its own call.
                    new UsuarioBrasabexBusiness().InsertUsuarioBrasabex(usu);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectUsuarioBrasabex - Message: "+ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Same truncate, fetch and insert sequence as SelectUsuarioBrasabex, applied to the
        /// user-to-client link rows.
        /// </summary>
        public Retorno SelectUsuarioClienteBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaUsuarioClienteBrasabex]");
                };

                // The third argument is the only input that selects which remote dataset is
                // fetched; URLBase and the authentication are the same for every load method.
                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "UsuarioVsClienteSimadri").Result;
                var serializa = new JavaScriptSerializer();
                var usuariocliente = serializa.Deserialize<List<UsuarioClienteBrasabexDTO>>(result);

                foreach (var usucliente in usuariocliente)
                {
                    new UsuarioClienteBrasabexBusiness().InsertUsuarioClienteBrasabex(usucliente);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectUsuarioClienteBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the client staging table with the same truncate, fetch and insert sequence,
        /// differing only in the serializer length limit below.
        /// </summary>
        public Retorno SelectClienteBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    // The truncate commits before the remote call. Any later failure leaves
                    // CargaClienteBrasabex empty, not holding the previous load.
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaClienteBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "ClienteSimadri").Result;
                var serializa = new JavaScriptSerializer();
                // Raising MaxJsonLength to Int32.MaxValue lets the client list exceed the
                // serializer's default limit of 2,097,152 characters. The other load methods keep
                // the default, so a reply longer than that throws there and is reported as a
                // failure after the table was already emptied.
                serializa.MaxJsonLength = Int32.MaxValue;
                var cliente = serializa.Deserialize<List<ClienteBrasabexDTO>>(result);

                foreach (var clie in cliente)
                {
                    new ClienteBrasabexBusiness().InsertClienteBrasabex(clie);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectClienteBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the product staging table from the ProdutoSimadri dataset with the same
        /// truncate, fetch and insert steps.
        /// </summary>
        public Retorno SelectProdutoBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaProdutoBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "ProdutoSimadri").Result;
                var serializa = new JavaScriptSerializer();
                var produto = serializa.Deserialize<List<ProdutoBrasabexDTO>>(result);

                foreach (var prod in produto)
                {
                    new ProdutoBrasabexBusiness().InsertProdutoBrasabex(prod);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectProdutoBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the product-to-price-table staging rows from the ProdutoTabelaPrecoSimadri
        /// dataset.
        /// </summary>
        public Retorno SelectProdutoTabelaPrecoBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaProdutoTabelaPrecoBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "ProdutoTabelaPrecoSimadri").Result;
                var serializa = new JavaScriptSerializer();
                var produtoTabelaPreco = serializa.Deserialize<List<ProdutoTabelaPrecoBrasabexDTO>>(result);

                foreach (var prodTabelaPreco in produtoTabelaPreco)
                {
                    new ProdutoTabelaPrecoBrasabexBusiness().InsertProdutoTabelaPrecoBrasabex(prodTabelaPreco);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectProdutoTabelaPrecoBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the price table staging rows from the TabelaPrecoSimadri dataset.
        /// </summary>
        public Retorno SelectTabelaPrecoBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaTabelaPrecoBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "TabelaPrecoSimadri").Result;
                var serializa = new JavaScriptSerializer();
                var tabelaPreco = serializa.Deserialize<List<TabelaPrecoBrasabexDTO>>(result);

                foreach (var tabPreco in tabelaPreco)
                {
                    new TabelaPrecoBrasabexBusiness().InsertTabelaPrecoBrasabex(tabPreco);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectTabelaPrecoBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the payment condition staging rows from the CondicaoPagtoSimadri dataset.
        /// </summary>
        public Retorno SelectCondicaoPagtoBrasabex(string URLBase, AutenticacaoBrasabexDTO autenticacao)
        {
            var retorno = new Retorno();

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaCondicaoPagtoBrasabex]");
                };

                var result = _integracaoRepositorio.SelectCargaBrasabex(URLBase, autenticacao, "CondicaoPagtoSimadri").Result;
                var serializa = new JavaScriptSerializer();
                var condicaoPagto = serializa.Deserialize<List<CondicaoPagtoBrasabexDTO>>(result);

                foreach (var condPagto in condicaoPagto)
                {
                    new CondicaoPagtoBrasabexBusiness().InsertCondicaoPagtoBrasabex(condPagto);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectCondicaoPagtoBrasabex - Message: " + ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Sends an order header and stores the sent DTO as JSON on the local order. Two nested try
        /// blocks separate the outcomes. A failure while mapping, sending or parsing gives the
        /// "enviar o pedido" message with nothing logged. A failure while saving locally is logged
        /// through ErroBusiness and gives the "realizar a integração" message, with Data still
        /// holding the remote reply. Status columns are not touched here;
        /// InsertStatusPedidoBrasabex writes them from a reply of this type.
        /// </summary>
        public Retorno<SelectStatusPedidoBrasabexDTO> InsertPedidoBrasabex(InsertPedidoBrasabexDTO pedido, string URLBase)
        {
            var retorno = new Retorno<SelectStatusPedidoBrasabexDTO>();

            try
            {
                InsertPedidoBrasabexRequisicaoDTO pedidoRequest = new InsertPedidoBrasabexRequisicaoDTO();


                // DynamicMap builds the request object from the order DTO, matching properties by
                // name.
                pedidoRequest = Mapper.DynamicMap<InsertPedidoBrasabexRequisicaoDTO>(pedido);

                var result = _integracaoRepositorio.InsertPedidoBrasabex(pedidoRequest, URLBase).Result;
                // This uses Newtonsoft rather than JavaScriptSerializer; a reply that is not valid
                // JSON throws into the outer catch.
                retorno.Data = JsonConvert.DeserializeObject<SelectStatusPedidoBrasabexDTO>(result);

                try
                {
                    using (Context contexto = new Context())
                    {
                        // FirstOrDefault yields null when no order has this NumeroPedido; the next
                        // assignment then throws into the inner catch, which logs the error.
                        var pedidoEntidade = contexto.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);
                        // Json holds the caller's InsertPedidoBrasabexDTO as received, not the
                        // mapped request that was sent.
                        pedidoEntidade.Json = JsonConvert.SerializeObject(pedido);
                        contexto.SaveChanges();
                    }

                    retorno.Mensagem = "A Integração foi realizada com sucesso!";
                }
                catch (Exception ex)
                {
                    // The log text appends PedRepCod and PedGuid so the failing order can be
                    // identified from the error record alone.
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - CodigoUsuario: " + pedido.PedRepCod + " - Pedido: " + pedido.PedGuid);

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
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
        /// Sends one order item and records the remote result on the matching local item row, with
        /// the same two-level error handling as InsertPedidoBrasabex. Here the status is written
        /// immediately from the reply.
        /// </summary>
        public Retorno<SelectStatusPedidoBrasabexDTO> InsertPedidoItemBrasabex(InsertPedidoItemBrasabexDTO pedidoItem, string URLBase)
        {
            var retorno = new Retorno<SelectStatusPedidoBrasabexDTO>();

            try
            {
                InsertPedidoItemBrasabexRequisicaoDTO pedidoRequest = new InsertPedidoItemBrasabexRequisicaoDTO();
                pedidoRequest = Mapper.DynamicMap<InsertPedidoItemBrasabexRequisicaoDTO>(pedidoItem);

                var result = _integracaoRepositorio.InsertPedidoItemBrasabex(pedidoRequest, URLBase).Result;
                retorno.Data = JsonConvert.DeserializeObject<SelectStatusPedidoBrasabexDTO>(result);

                try
                {
                    using (Context contexto = new Context())
                    {
                        // The item row is the PedItm-th active item (by Id) of the order matched
                        // through PedGuid against NumeroPedido, the numbering the pending-order
                        // procedure gave it.
                        var pedidoItemEntidade = contexto.PedidoItems.Where(f => f.IdPedido == contexto.Pedidos.FirstOrDefault(w => w.NumeroPedido == pedidoItem.PedGuid).Id && f.Ativo).OrderBy(f => f.Id).Skip(pedidoItem.PedItm - 1).FirstOrDefault();

                        // Concluido decides the status. True marks Sucesso and clears any earlier
                        // error text. Anything else marks Falha and stores the first message's
                        // Description, so a non-concluded reply with an empty Messages list throws
                        // on the index and is logged by the inner catch.
                        if (retorno.Data.Concluido == true)
                        {
                            pedidoItemEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Sucesso;
                            pedidoItemEntidade.ErroIntegracao = null;
                        }
                        else
                        {
                            pedidoItemEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Falha;
                            pedidoItemEntidade.ErroIntegracao = retorno.Data.Messages[0].Description.ToString();
                        }

                        // Json records the item DTO as received, and DataAtualizacao takes the
                        // server's local time, not UTC.
                        pedidoItemEntidade.Json = JsonConvert.SerializeObject(pedidoItem);
                        pedidoItemEntidade.DataAtualizacao = DateTime.Now;

                        contexto.SaveChanges();
                    }

                    retorno.Mensagem = "A Integração foi realizada com sucesso!";
                }
                catch (Exception ex)
                {
                    new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - Produto: " + pedidoItem.ProCod + " - Pedido: " + pedidoItem.PedGuid);

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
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
        /// Returns the pending orders exactly as the repository builds them; on failure Data stays
        /// unset and only the message explains why.
        /// </summary>
        public Retorno<List<InsertPedidoBrasabexDTO>> SelectPedidoIntegracaoBrasabex()
        {
            var retorno = new Retorno<List<InsertPedidoBrasabexDTO>>();

            try
            {
                retorno.Data = _integracaoRepositorio.SelectPedidoIntegracaoBrasabex();
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar pedidos!";
            }

            return retorno;
        }

        /// <summary>
        /// Writes the outcome of an earlier send, passed in as retornoStatus, onto the local order.
        /// The result is reported by mutating the caller's retorno instead of returning one, and no
        /// remote call is made here.
        /// </summary>
        public void InsertStatusPedidoBrasabex(InsertPedidoBrasabexDTO pedido, Retorno<SelectStatusPedidoBrasabexDTO> retornoStatus, Retorno retorno)
        {
            try
            {
                InsertStatusPedidoBrasabexDTO pedidoStatus = new InsertStatusPedidoBrasabexDTO();
                pedidoStatus.EmpCod = pedido.EmpCod;
                pedidoStatus.FilCod = pedido.FilCod;
                pedidoStatus.PedGuid = pedido.PedGuid;

                // If the send failed before a reply was parsed, retornoStatus.Data is null,
                // reading Concluido throws, and the outer catch sets the "retornar status"
                // message.
                if (retornoStatus.Data.Concluido == true)
                {
                    try
                    {
                        using (Context contexto = new Context())
                        {
                            var pedidoStatusEntidade = contexto.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);

                            pedidoStatusEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Sucesso;
                            // CarrIDERP is stored in its ToString form whatever its type, so the
                            // local CodigoIntegracao column is text. The success branch leaves any
                            // earlier ErroIntegracao value in place.
                            pedidoStatusEntidade.CodigoIntegracao = retornoStatus.Data.CarrIDERP.ToString();
                            pedidoStatusEntidade.DataAtualizacao = DateTime.Now;

                            contexto.SaveChanges();
                        }

                        retorno.Mensagem = "A Integração foi realizada com sucesso!";
                    }
                    catch (Exception ex)
                    {
                        new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - CodigoUsuario: " + pedido.PedRepCod + " - Pedido: " + pedido.PedGuid);

                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
                    }
                }
                else
                {
                    try
                    {
                        using (Context contexto = new Context())
                        {
                            var pedidoStatusEntidade = contexto.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);

                            pedidoStatusEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Falha;
                            pedidoStatusEntidade.DataAtualizacao = DateTime.Now;
                            // Only the first message's Description is kept; an empty Messages list
                            // throws here and is logged by the catch below.
                            pedidoStatusEntidade.ErroIntegracao = retornoStatus.Data.Messages[0].Description;

                            contexto.SaveChanges();
                        }

                        // The remote reply reported a failure but the local update succeeded, so
                        // Mensagem changes while Sucesso is left as it was.
                        retorno.Mensagem = "Ocorreu um erro na integração!";
                    }
                    catch (Exception ex)
                    {
                        new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - CodigoUsuario: " + pedido.PedRepCod + " - Pedido: " + pedido.PedGuid);

                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar status do pedido!";
            }
        }

        /// <summary>
        /// This asks the ERP for the current status of an order already sent, using only company,
        /// branch and PedGuid. It then applies the same success and failure updates as
        /// InsertStatusPedidoBrasabex.
        /// </summary>
        public Retorno<SelectStatusPedidoBrasabexDTO> SelectStatusPedidoBrasabex(InsertPedidoBrasabexDTO pedido, string URlBase)
        {
            var retorno = new Retorno<SelectStatusPedidoBrasabexDTO>();

            try
            {
                InsertStatusPedidoBrasabexDTO pedidoStatus = new InsertStatusPedidoBrasabexDTO();
                pedidoStatus.EmpCod = pedido.EmpCod;
                pedidoStatus.FilCod = pedido.FilCod;
                pedidoStatus.PedGuid = pedido.PedGuid;

                // The status query sends only the three identifying fields, and its parsed reply
                // is both returned in Data and used for the local update.
                var result = _integracaoRepositorio.SelectStatusPedidoBrasabex(pedidoStatus, URlBase).Result;
                retorno.Data = JsonConvert.DeserializeObject<SelectStatusPedidoBrasabexDTO>(result);

                if (retorno.Data.Concluido == true)
                {
                    try
                    {
                        using (Context contexto = new Context())
                        {
                            var pedidoStatusEntidade = contexto.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);

                            pedidoStatusEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Sucesso;
                            // On success the ERP identifier overwrites CodigoIntegracao, so
                            // repeated queries for the same order keep the latest value.
                            pedidoStatusEntidade.CodigoIntegracao = retorno.Data.CarrIDERP.ToString();
                            pedidoStatusEntidade.DataAtualizacao = DateTime.Now;

                            contexto.SaveChanges();
                        }

                        retorno.Mensagem = "A Integração foi realizada com sucesso!";
                    }
                    catch (Exception ex)
                    {
                        new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - CodigoUsuario: " + pedido.PedRepCod + " - Pedido: " + pedido.PedGuid);

                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
                    }
                }
                else
                {
                    try
                    {
                        using (Context contexto = new Context())
                        {
                            var pedidoStatusEntidade = contexto.Pedidos.FirstOrDefault(f => f.NumeroPedido == pedido.PedGuid);

                            pedidoStatusEntidade.IdTipoStatusIntegracao = (int?)ZenraVel.Enums.EnumTipoStatusIntegracao.Falha;
                            // As in the item and status methods, only the first reply message is
                            // stored and Messages must not be empty.
                            pedidoStatusEntidade.ErroIntegracao = retorno.Data.Messages[0].Description;
                            pedidoStatusEntidade.DataAtualizacao = DateTime.Now;

                            contexto.SaveChanges();
                        }

                        // The order was marked Falha locally without error, so Sucesso is
                        // untouched and only Mensagem signals the remote failure.
                        retorno.Mensagem = "Ocorreu um erro na integração!";
                    }
                    catch (Exception ex)
                    {
                        new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message + " - CodigoUsuario: " + pedido.PedRepCod + " - Pedido: " + pedido.PedGuid);

                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao realizar a integração!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro retornar status do pedido!";
            }

            return retorno;
        }

        /// <summary>
        /// Reloads the SOAP-sourced product staging table instead of using a JSON dataset. The
        /// request envelope is a fixed literal with every filter inline, so changing company,
        /// branch, origin or situation filters means editing the string itself.
        /// </summary>
        public Retorno SelectProdutoBrasabexSapiens(string URLBase)
        {
            var retorno = new Retorno();

            String xmlrequest = @"<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ser='http://services.senior.com.br'>
                               <soapenv:Header/>
                               <soapenv:Body>
                                  <ser:ConsultarGeral_2>
                                     <user>lanrirel</user>
                                     <password>PASSWORD_PLACEHOLDER</password>
                                     <encryption>0</encryption>
                                     <parameters>
                                        <codEmp>9</codEmp>
                                        <codFil>1</codFil>
                                        <codOri>
                                           <codOri>BA</codOri>
                                           <codOri>BM</codOri>
                                        </codOri>
                                        <identificadorSistema>LANRIREL</identificadorSistema>
                                        <sitDer>A</sitDer>
                                        <sitPro>A</sitPro>
                                     </parameters>
                                  </ser:ConsultarGeral_2>
                               </soapenv:Body>
                            </soapenv:Envelope>";

            try
            {
                using (Context contexto = new Context())
                {
                    contexto.Database.ExecuteSqlCommand("TRUNCATE TABLE [CargaProdutoBrasabexSapiens]");
                };

                // The service path and the whole envelope are handed to the repository together
                // with URLBase, and the raw XML reply comes back as a string.
                var result = _integracaoRepositorio.SelectCargaBrasabexSapiens(URLBase, "sapiens_Synccom_senior_g5_co_cad_produtos?wsdl", xmlrequest).Result;

                // XElement.Parse throws on malformed XML, and the catch reports it after the table
                // has already been truncated.
                var doc = XElement.Parse(result);

                // Descendants with a plain name matches only elements in no namespace, so product
                // fields must come back unqualified. If a product lacks one of the four elements,
                // FirstOrDefault returns null and .Value throws. Because ToList builds the whole
                // list first, such a failure inserts no products at all.
                var produtoCarga = doc.Descendants("produto").Select(s => new ProdutoBrasabexSapiensDTO
                {
                    codPro = s.Descendants("codPro").FirstOrDefault().Value,
                    desPro = s.Descendants("desPro").FirstOrDefault().Value,
                    codFam = s.Descendants("codFam").FirstOrDefault().Value,
                    codOri = s.Descendants("codOri").FirstOrDefault().Value
                }).ToList();

                // Products are inserted only after the entire reply parsed, each through a new
                // business instance.
                foreach (var prod in produtoCarga)
                {
                    new ProdutoBrasabexSapiensBusiness().InsertProdutoBrasabexSapiens(prod);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "SelectProdutoBrasabexSapiens - Message: " + ex.Message;
            }

            return retorno;
        }
    }
}
