/*
 * Creates an order from a PedidoRequisicaoDTO inside one database transaction and returns the
 * stored order in a Retorno. Processar runs ValidarProcesso and then Processo, stopping at the
 * first failure recorded in retornoPedido, and loads Pedido by IdPedido if Processo has not
 * already done so. Processo checks the request GUID first, so a repeated request returns the
 * earlier order instead of inserting again. For company 66 the request is checked and may come
 * back as up to two requests, each inserted separately; other companies insert the request as it
 * is. The insert helpers share the IdPedido and IdPedidoItem properties, so a header must be
 * inserted before its items and each item before its discounts.
 */
using Newtonsoft.Json;
using MibeTec.Global;
using QualeMex.Clientes;
using QualeMex.Pedidos;
using QualeMex.Produtos;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Global;
using BelreVik.Pedidos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace MibeTec.Pedidos
{
    public class ProcessoPedido : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }

        /// <summary>
        /// Result for one run: the insert helpers write failures into it, and Processar checks it
        /// after each step and returns it.
        /// </summary>
        Retorno retornoPedido = new Retorno();
        /// <summary>
        /// Id of the order header most recently inserted or found by GUID; item and stock inserts
        /// attach to it, and SelectPedidoPorId looks it up.
        /// </summary>
        public int IdPedido { get; set; }

        /// <summary>
        /// Id of the item most recently inserted; InsertPedidoItemDesconto attaches discounts to
        /// this value, so it has to be set for each item before that item's discounts.
        /// </summary>
        public int IdPedidoItem { get; set; }

        /// <summary>
        /// Integration URLs and key read from appSettings in the constructor; a key missing from
        /// configuration leaves its field null.
        /// </summary>
        private string URLBaseIntegracaoCyvilia;

        private string URLBaseIntegracaoCyviliaHML;

        private string Cyvilia_api_key;

        private string URLBaseIntegracaoCyviliaIndustria;

        private string URLBaseIntegracaoCyviliaIndustriaHML;


        /// <summary>
        /// Order handed back in Processar's Data; SelectPedidoPorId fills it with an empty
        /// PedidoDTO when no order matches IdPedido.
        /// </summary>
        public PedidoDTO Pedido { get; set; }

        private PedidoRequisicaoDTO PedidoRequisicao { get; set; }

        /// <summary>
        /// Copies the user and client ids into the base-class IdExecutor and IdCliente; IdExecutor
        /// later limits the order query in SelectPedidoPorId.
        /// </summary>
        public ProcessoPedido(PedidoRequisicaoDTO pedidoRequisicao)
        {
            PedidoRequisicao = pedidoRequisicao;
            IdExecutor = PedidoRequisicao.IdUsuario;
            IdCliente = PedidoRequisicao.IdCliente;

            URLBaseIntegracaoCyvilia = System.Configuration.ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
            URLBaseIntegracaoCyviliaHML = System.Configuration.ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];
            URLBaseIntegracaoCyviliaIndustria = System.Configuration.ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustria"];
            URLBaseIntegracaoCyviliaIndustriaHML = System.Configuration.ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustriaHML"];
            Cyvilia_api_key = System.Configuration.ConfigurationManager.AppSettings["Cyvilia_api_key"];
        }

        /// <summary>
        /// Fixed at 0, and the setter discards any assigned value.
        /// </summary>
        public override int IdIndicador
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Returns the current local time on each read; the setter discards any assigned value.
        /// </summary>
        public override DateTime DataReferencia
        {
            get { return DateTime.Now; }
            set { }
        }

        /// <summary>
        /// Leaves the result untouched, so Processar's first check depends only on the starting
        /// state of retornoPedido.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override Retorno Processar()
        {
            ValidarProcesso(retornoPedido);

            if (!retornoPedido.Sucesso)
            {
                return retornoPedido;
            }

            Processo(retornoPedido);

            if (!retornoPedido.Sucesso)
            {
                return retornoPedido;
            }

            // The GUID paths in Processo already load Pedido; after a fresh insert the order is
            // loaded here by IdPedido.
            if (Pedido == null)
            {
                SelectPedidoPorId();
            }

            retornoPedido.Data = Pedido;

            return retornoPedido;
        }

        public override void Processo(Retorno retorno)
        {
            // One context serves the GUID check and every insert, so all rows are written through
            // the same transaction.
            using (SydeRo.Context context = new SydeRo.Context())
            {
                GuidRepositorio _guidRepositorio = new GuidRepositorio();

                // A GUID already stored means this request was handled before: the earlier order
                // id is read, the order is loaded, and success is reported without inserting
                // anything.
                if (_guidRepositorio.ExistePedido(PedidoRequisicao.GUID))
                {
                    GuidRepositorio _xx = new GuidRepositorio();
                    GUIDExistente = true;
                    retornoPedido.Sucesso = true;

                    int xx = _xx.RetornaIdPedido(PedidoRequisicao.GUID);

                    IdPedido = xx;

                    SelectPedidoPorId();

                    return;
                }

                // Every insert below runs in this transaction, so a failure at any level rolls
                // back the header, items, stock rows and discounts together.
                using (var transation = context.Database.BeginTransaction())
                {
                    // Only company 66 gets the client payment check, the price copy and the
                    // external verification before the insert.
                    if (PedidoRequisicao.IdEmpresa == 66)
                    {

                        // Rejects the order when the check reports that the client may not use the
                        // chosen payment condition; nothing has been written yet, so the rollback
                        // discards nothing.
                        bool chkClienteInadimplente = new PedidoBusiness().VerificaClienteInadimplente(PedidoRequisicao.IdEmpresa, PedidoRequisicao.IdCliente, (int)PedidoRequisicao.IdCondicaoPagamento);

                        if (chkClienteInadimplente == true)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Tipo de pagamento não permitido para o cliente selecionado! Esse cliente tem apenas a forma de pagamento 'A Vista (deposito Antecipado)' liberada!";
                            transation.Rollback();
                            return;
                        }

                        // For orders that are not bonus orders, each item's Valor is replaced by
                        // its Preco before verification and insert.
                        if (!PedidoRequisicao.Bonificacao)
                        {
                            foreach (var item in PedidoRequisicao.ListaPedidoItemRequisicao)
                            {
                                item.Valor = item.Preco;
                            }
                        }

                        PedidoRequisicaoDTO pInd = new PedidoRequisicaoDTO();
                        PedidoRequisicaoDTO pFranca = new PedidoRequisicaoDTO();

                        // Gets the verification outcome and up to two requests through pInd and
                        // pFranca; a request that is null or has no items is skipped below.
                        retorno = new PedidoBusiness().VerificaPedidoCyvilia(context,
                                                                            PedidoRequisicao,
                                                                            URLBaseIntegracaoCyvilia,
                                                                            URLBaseIntegracaoCyviliaIndustria,
                                                                            Cyvilia_api_key,
                                                                            retorno,
                                                                            out pInd,
                                                                            out pFranca);

                        if (!retorno.Sucesso)
                        {
                            transation.Rollback();
                            return;
                        }

                        // Each InsertPedido call overwrites IdPedido, so pInd.Id is copied right
                        // after its own insert, before pFranca's insert changes it.
                        if (pInd != null && pInd.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            InsertPedido(context, pInd, retornoPedido);
                            pInd.Id = IdPedido;
                            if (!retornoPedido.Sucesso)
                            {
                                transation.Rollback();
                                return;
                            }
                        }

                        if (pFranca != null && pFranca.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            InsertPedido(context, pFranca, retornoPedido);
                            pFranca.Id = IdPedido;
                            if (!retornoPedido.Sucesso)
                            {
                                transation.Rollback();
                                return;
                            }
                        }

                        // The commit comes before the approval check, so VerificaPedidoAprovacao
                        // runs on the committed order and its outcome cannot roll the insert back.
                        transation.Commit();

                        if (pInd != null && pInd.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            new PedidoBusiness().VerificaPedidoAprovacao(context, pInd);

                        }
                    }
                    else
                    {
                        // Any other company inserts the request unchanged.
                        InsertPedido(context, PedidoRequisicao, retornoPedido);
                        if (!retornoPedido.Sucesso)
                        {
                            transation.Rollback();
                            return;
                        }

                        transation.Commit();
                    }

                }
            }

            // After the commit the GUID is checked again; if it now counts as duplicated,
            // UpdateStatusPedido(IdPedido, false) is applied to the order just created, which is
            // then reloaded, and success is still reported.
            GuidRepositorio _guidRepositorioExistente = new GuidRepositorio();

            if (_guidRepositorioExistente.ExistePedidoDuplicado(PedidoRequisicao.GUID))
            {
                GuidRepositorio _xx = new GuidRepositorio();
                GUIDExistente = true;
                retornoPedido.Sucesso = true;

                new PedidoBusiness().UpdateStatusPedido(IdPedido, false);

                SelectPedidoPorId();

                return;
            }
        }

        /// <summary>
        /// Loads every order returned for IdExecutor and picks the one whose IdPedido matches; an
        /// unmatched id gives an empty PedidoDTO rather than null.
        /// </summary>
        private void SelectPedidoPorId()
        {
            Retorno<List<PedidoDTO>> retorno = new PedidoBusiness().SelectPedido(IdExecutor);

            if (retorno.Data.Where(w => w.IdPedido == IdPedido).Count() > 0)
            {
                Pedido = retorno.Data.Where(w => w.IdPedido == IdPedido).FirstOrDefault();
            }
            else
            {
                Pedido = new PedidoDTO();
            }

        }

        /// <summary>
        /// Inserts the header, then its items and its stock rows, returning at the first failure
        /// and copying that failure's message into retorno.
        /// </summary>
        private void InsertPedido(SydeRo.Context context, PedidoRequisicaoDTO pedido, Retorno retorno)
        {
            PedidoBusiness _pedidoBusiness = new PedidoBusiness();

            Retorno<PedidoDTO> _return = _pedidoBusiness.InsertPedido(context, pedido);

            if (!_return.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = _return.Mensagem;
                return;
            }

            if (pedido.ListaPedidoItemRequisicao != null)
            {
                // Sets IdPedido from the new header; InsertPedidoItem and the stock step that
                // follows both read this property.
                IdPedido = _return.Data.IdPedido;
                InsertPedidoItem(context, pedido, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }

            if (pedido.ListaPedidoEstoqueRequisicao != null)
            {
                InsertPedidoEstoque(context, pedido, retorno);
                if (!retorno.Sucesso)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Inserts the items in list order and returns at the first failure, leaving the remaining
        /// items uninserted for the caller's rollback.
        /// </summary>
        private void InsertPedidoItem(SydeRo.Context context, PedidoRequisicaoDTO pedido, Retorno retorno)
        {
            PedidoItemBusiness _pedidoItemBusiness = new PedidoItemBusiness();

            foreach (PedidoItemRequisicaoDTO pedidoItem in pedido.ListaPedidoItemRequisicao)
            {
                Retorno<int> _return = _pedidoItemBusiness.InsertPedidoItem(context, pedidoItem, IdPedido);

                if (!_return.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = _return.Mensagem;
                    return;

                }

                // Saved before the discount step, which reads IdPedidoItem to link this item's
                // discounts.
                IdPedidoItem = _return.Data;


                if (pedidoItem.ListaPedidoItemDescontoRequisicao != null)
                {
                    InsertPedidoItemDesconto(context, pedidoItem, retorno);
                    if (!retorno.Sucesso)
                    {
                        return;
                    }
                }
            }
        }

        private void InsertPedidoEstoque(SydeRo.Context context, PedidoRequisicaoDTO pedido, Retorno retorno)
        {
            // An empty stock list inserts nothing and leaves retorno as it was.
            if (pedido.ListaPedidoEstoqueRequisicao.Any())
            {
                MibeTec.PedidoEstoques.PedidoEstoqueBusiness _pedidoEstoqueBusiness = new MibeTec.PedidoEstoques.PedidoEstoqueBusiness();

                foreach (PedidoEstoqueRequisicaoDTO pedidoEstoque in pedido.ListaPedidoEstoqueRequisicao)
                {
                    Retorno<int> _return = _pedidoEstoqueBusiness.InsertPedidoEstoque(context, pedidoEstoque, IdPedido);

                    if (!_return.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _return.Mensagem;
                        return;
                    }
                }
            }
        }

        private void InsertPedidoItemDesconto(SydeRo.Context context, PedidoItemRequisicaoDTO pedidoItem, Retorno retorno)
        {
            // An empty discount list inserts nothing and leaves retorno as it was.
            if (pedidoItem.ListaPedidoItemDescontoRequisicao.Any())
            {
                MibeTec.PedidoItemDescontos.PedidoItemDescontoBusiness _pedidoItemDescontoBusiness = new MibeTec.PedidoItemDescontos.PedidoItemDescontoBusiness();

                foreach (PedidoItemDescontoRequisicaoDTO pedidoItemDesconto in pedidoItem.ListaPedidoItemDescontoRequisicao)
                {
                    Retorno<int> _return = _pedidoItemDescontoBusiness.InsertPedidoItemDesconto(context, pedidoItemDesconto, IdPedidoItem);

                    if (!_return.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = _return.Mensagem;
                        return;
                    }
                }
            }
        }
    }
}
