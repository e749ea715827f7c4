/*
 * Updates an existing order and its items inside one database transaction and, for one company id,
 * may also create a second order from items that a check splits off. Processar runs
 * ValidarProcesso, then Processo, and returns the shared retornoPedido field. The private helpers
 * report failure by setting Sucesso and Mensagem on the Retorno they receive, and each caller
 * checks it right after the call and rolls back. Ids from a fresh insert travel through the
 * IdPedido and IdPedidoItem properties, so the insert helpers must run in order: order, then item,
 * then that item's discounts.
 */
using QualeMex.Pedidos;
using ZenraVel.Retornos;
using System;
using System.Configuration;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace MibeTec.Pedidos
{
    public class ProcessoPedidoUpdate : Global.ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdPedido { get; set; }
        public int IdPedidoItem { get; set; }
        /// <summary>
        /// Both overrides ignore assignment: IdIndicador is always 0, and DataReferencia returns
        /// the current time on every read.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }
        /// <summary>
        /// Result shared by Processar, Processo and the helpers; helpers called from Processo write
        /// failures straight into this field.
        /// </summary>
        private Retorno retornoPedido = new Retorno();
        public PedidoDTO Pedido { get; set; }
        private PedidoUpdateRequisicaoDTO PedidoRequisicao { get; set; }

        /// <summary>
        /// Integration settings are read once from appSettings in the constructor; a missing key
        /// leaves its field null.
        /// </summary>
        string URLBaseIntegracaoCyvilia;
        string URLBaseIntegracaoCyviliaHML;
        string Cyvilia_api_key;

        string URLBaseIntegracaoCyviliaIndustria;
        string URLBaseIntegracaoCyviliaIndustriaHML;

        public ProcessoPedidoUpdate(PedidoUpdateRequisicaoDTO pedidoRequisicao)
        {
            this.PedidoRequisicao = pedidoRequisicao;
            // Executor and client come from the request, so the constructor needs a non-null
            // request.
            this.IdExecutor = this.PedidoRequisicao.IdUsuario;
            this.IdCliente = this.PedidoRequisicao.IdCliente;

            URLBaseIntegracaoCyvilia = ConfigurationManager.AppSettings["URLBaseIntegracaoCyvilia"];
            URLBaseIntegracaoCyviliaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaHML"];
            URLBaseIntegracaoCyviliaIndustria = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustria"];
            URLBaseIntegracaoCyviliaIndustriaHML = ConfigurationManager.AppSettings["URLBaseIntegracaoCyviliaIndustriaHML"];
            Cyvilia_api_key = ConfigurationManager.AppSettings["Cyvilia_api_key"];
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Stops at the first stage that leaves Sucesso false; otherwise Data carries the Pedido
        /// property.
        /// </summary>
        public override Retorno Processar()
        {
            ValidarProcesso(retornoPedido);

            if (!retornoPedido.Sucesso)
                return retornoPedido;

            Processo(retornoPedido);

            if (!retornoPedido.Sucesso)
                return retornoPedido;

            retornoPedido.Data = this.Pedido;
            return retornoPedido;
        }

        public override void Processo(Retorno retorno)
        {
            // Context and transaction are disposed at the end of the using blocks. Every
            // SaveChanges made by the helpers runs inside this transaction, so a Rollback also
            // undoes item inactivations and inserts made before the failure.
            using (var context = new SydeRo.Context())
            {
                using (var transacao = context.Database.BeginTransaction())
                {

                    // For company 66 the request first goes through VerificaPedidoCyvilia, which
                    // yields the Comprar and Premiar requests; other companies go straight to the
                    // plain update.
                    if (PedidoRequisicao.IdEmpresa == 66)
                    {
                        var pedidoRequisicaoComprar = new PedidoRequisicaoDTO();
                        var pedidoRequisicaoPremiar = new PedidoRequisicaoDTO();

                        // Built from the update request with a fresh GUID and the current time;
                        // the item list is the same list instance, not a copy.
                        var pedidoRequisicao = new PedidoRequisicaoDTO()
                        {
                            IdUsuario = PedidoRequisicao.IdUsuario,
                            IdCliente = PedidoRequisicao.IdCliente,
                            IdEmpresa = PedidoRequisicao.IdEmpresa,
                            IdCondicaoPagamento = PedidoRequisicao.IdCondicaoPagamento,
                            IdTipoStatusPedido = PedidoRequisicao.IdTipoStatusPedido,
                            Observacao = PedidoRequisicao.Observacao,
                            GUID = System.Guid.NewGuid().ToString(),
                            CheckIn = PedidoRequisicao.CheckIn,
                            CheckOut = PedidoRequisicao.CheckOut,
                            IdTipoStatusLocalizacaoIn = PedidoRequisicao.IdTipoStatusLocalizacaoIn,
                            IdTipoStatusLocalizacaoOut = PedidoRequisicao.IdTipoStatusLocalizacaoOut,
                            Bonificacao = PedidoRequisicao.Bonificacao,
                            ListaPedidoItemRequisicao = PedidoRequisicao.ListaPedidoItemRequisicao,
                            DataInclusao = DateTime.Now
                        };

                        // The result replaces the local retorno; on failure it is copied into
                        // retornoPedido before the rollback, so Processar returns its message.
                        retorno = new PedidoBusiness().VerificaPedidoCyvilia(context, pedidoRequisicao, URLBaseIntegracaoCyvilia, URLBaseIntegracaoCyviliaIndustria, Cyvilia_api_key, retorno, out pedidoRequisicaoComprar, out pedidoRequisicaoPremiar);

                        if (!retorno.Sucesso)
                        {
                            retornoPedido = retorno;
                            transacao.Rollback();
                            return;
                        }

                        // A non-empty Comprar part triggers an update of the original request, not
                        // of pedidoRequisicaoComprar itself.
                        if (pedidoRequisicaoComprar != null && pedidoRequisicaoComprar.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            UpdatePedido(context, this.PedidoRequisicao, retornoPedido);

                            if (!retornoPedido.Sucesso)
                            {
                                transacao.Rollback();
                                return;
                            }
                        }

                        // A non-empty Premiar part becomes a separate new order with its items,
                        // inserted in the same transaction.
                        if (pedidoRequisicaoPremiar != null && pedidoRequisicaoPremiar.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            InsertPedido(context, pedidoRequisicaoPremiar, retornoPedido);
                            pedidoRequisicaoPremiar.Id = this.IdPedido;
                            if (!retornoPedido.Sucesso)
                            {
                                transacao.Rollback();
                                return;
                            }

                        }
                        // Committed before the approval check below, so VerificaPedidoAprovacao on
                        // the Comprar part runs after the transaction is committed, outside it.
                        transacao.Commit();

                        if (pedidoRequisicaoComprar != null && pedidoRequisicaoComprar.ListaPedidoItemRequisicao.Count() > 0)
                        {
                            new PedidoBusiness().VerificaPedidoAprovacao(context, pedidoRequisicaoComprar);
                        }
                    }
                    else
                    {
                        UpdatePedido(context, this.PedidoRequisicao, retornoPedido);

                        if (!retornoPedido.Sucesso)
                        {
                            transacao.Rollback();
                            return;
                        }

                        transacao.Commit();
                    }
                }  
                //GERAR NOTIFICACOES
                var notificacaoDTOcheckin = new QualeMex.Global.NotificacaoDTO
                {
                    IdUsuario = this.PedidoRequisicao.IdUsuario,
                    IdEmpresa = PedidoRequisicao.IdEmpresa,
                    IdCliente = this.PedidoRequisicao.IdCliente,
                    IdTipoStatusLocalizacao = this.PedidoRequisicao.IdTipoStatusLocalizacaoIn,
                    IdTipoCorpoNotificacao = 7000,
                    IdTipoFuncionalidade = 917,
                    IdArea = 9
                };

                var notificacaoDTOcheckout = new QualeMex.Global.NotificacaoDTO
                {
                    IdUsuario = this.PedidoRequisicao.IdUsuario,
                    IdEmpresa = PedidoRequisicao.IdEmpresa,
                    IdCliente = this.PedidoRequisicao.IdCliente,
                    IdTipoStatusLocalizacao = this.PedidoRequisicao.IdTipoStatusLocalizacaoOut,
                    IdTipoCorpoNotificacao = 7001,
                    IdTipoFuncionalidade = 917,
                    IdArea = 9
                };
            }
        }

        /// <summary>
        /// Looks up the order with IdPedido among the orders SelectPedido returns for the executor;
        /// when none matches, Pedido becomes an empty PedidoDTO rather than null.
        /// </summary>
        private void SelectPedidoPorId()
        {
            var ListaPedido = new PedidoBusiness().SelectPedido(this.IdExecutor);
            if (ListaPedido.Data.Where(w => w.IdPedido == this.IdPedido).Count() > 0)
            {
                this.Pedido = ListaPedido.Data.Where(w => w.IdPedido == this.IdPedido).FirstOrDefault();
            }
            else
                this.Pedido = new PedidoDTO();
        }

        /// <summary>
        /// The approval check runs first, on the update request; then the header's payment
        /// condition, status and update time are saved. A missing order skips the header update but
        /// still processes the items against pedido.Id.
        /// </summary>
        private void UpdatePedido(SydeRo.Context context, PedidoUpdateRequisicaoDTO pedido, Retorno retorno)
        {
            new PedidoBusiness().VerificaPedidoAprovacao(context, pedido);

            var pedidoUpdate = context.Pedidos.Where(w => w.Id == pedido.Id).FirstOrDefault();
            if (pedidoUpdate != null)
            {
                pedidoUpdate.IdCondicaoPagamento = pedido.IdCondicaoPagamento;
                pedidoUpdate.IdTipoStatusPedido = pedido.IdTipoStatusPedido;
                pedidoUpdate.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                context.SaveChanges();
            }
            if (pedido.ListaPedidoItemRequisicao != null)
            {
                UpdatePedidoItem(context, pedido, retorno);

                if (!retorno.Sucesso)
                    return;
            }
            return;
        }

        /// <summary>
        /// Inserts the order header, copies its new id into the request, inserts the items, then
        /// runs the approval check; any failure returns early with retorno marked and no approval
        /// check.
        /// </summary>
        private void InsertPedido(SydeRo.Context context, PedidoRequisicaoDTO pedido, Retorno retorno)
        {
            var retornoPedido = new PedidoBusiness().InsertPedido(context, pedido);

            if (!retornoPedido.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoPedido.Mensagem;
                return;
            }

            pedido.Id = retornoPedido.Data.IdPedido;

            if (pedido.ListaPedidoItemRequisicao != null)
            {
                // Must be set before InsertPedidoItem, which reads the order id from this property
                // rather than from pedido.
                this.IdPedido = retornoPedido.Data.IdPedido;
                InsertPedidoItem(context, pedido, retorno);

                if (!retorno.Sucesso)
                    return;
            }

            new PedidoBusiness().VerificaPedidoAprovacao(context, pedido);

            return;
        }

        /// <summary>
        /// Stops at the first failing item; items already inserted stay pending in the transaction
        /// for the caller to roll back.
        /// </summary>
        private void InsertPedidoItem(SydeRo.Context context, PedidoRequisicaoDTO pedido, Retorno retorno)
        {
            foreach (var pedidoItem in pedido.ListaPedidoItemRequisicao)
            {
                var retornoPedidoItem = new PedidoItemBusiness().InsertPedidoItem(context, pedidoItem, this.IdPedido);

                if (!retornoPedidoItem.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoPedidoItem.Mensagem;
                    return;
                }

                // Stored so that InsertPedidoItemDesconto attaches this item's discounts to the id
                // just created.
                this.IdPedidoItem = retornoPedidoItem.Data;

                if (pedidoItem.ListaPedidoItemDescontoRequisicao != null)
                {
                    InsertPedidoItemDesconto(context, pedidoItem, retorno);

                    if (!retorno.Sucesso)
                        return;
                }
            }

            return;
        }

        /// <summary>
        /// Only discounts whose own IdPedidoItem is non-zero are inserted, and each is linked to
        /// this.IdPedidoItem, the item inserted just before; an empty list inserts nothing.
        /// </summary>
        private void InsertPedidoItemDesconto(SydeRo.Context context, PedidoItemRequisicaoDTO pedidoItem, Retorno retorno)
        {
            if (pedidoItem.ListaPedidoItemDescontoRequisicao.Any())
            {
                foreach (var pedidoItemDesconto in pedidoItem.ListaPedidoItemDescontoRequisicao.Where(w => w.IdPedidoItem != 0))
                {
                    var retornoPedidoItemDesconto = new PedidoItemDescontos.PedidoItemDescontoBusiness().InsertPedidoItemDesconto(context, pedidoItemDesconto, this.IdPedidoItem);
                    if (!retornoPedidoItemDesconto.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoPedidoItemDesconto.Mensagem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Brings the stored items in line with the request: active items of the order whose id is
        /// absent from the request are inactivated, matching ids are updated, and request items
        /// with no stored match are inserted. Example: stored active items 10, 11 and 12 with
        /// request ids 10 and 0 give 11 and 12 inactivated, 10 updated, and the id-0 item inserted
        /// as new.
        /// </summary>
        private void UpdatePedidoItem(SydeRo.Context context, PedidoUpdateRequisicaoDTO pedido, Retorno retorno)
        {
            var listaItemRequisicao = pedido.ListaPedidoItemRequisicao.Select(s => s.Id).ToList();

            // Compares against the ids captured above; duplicate ids in the request make no
            // difference to Contains.
            var listaPedidoItemInativar = context.PedidoItems.Where(w => w.IdPedido == pedido.Id && w.Ativo == true && !listaItemRequisicao.Contains(w.Id)).ToList();

            foreach (var pedidoInativar in listaPedidoItemInativar)
            {
                var pedidoItemInativar = context.PedidoItems.Where(f => f.Id == pedidoInativar.Id).FirstOrDefault();
                if (pedidoItemInativar != null)
                {
                    pedidoItemInativar.Ativo = false;
                    pedidoItemInativar.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
                }
            }

            foreach (var pedidoItem in pedido.ListaPedidoItemRequisicao)
            {
                // Matching also on IdPedido keeps an id from another order from being updated
                // here; such an id falls to the insert branch instead.
                var pedidoItemUpdate = context.PedidoItems.Where(f => f.Id == pedidoItem.Id && f.IdPedido == pedido.Id).FirstOrDefault();

                if (pedidoItemUpdate != null)
                {
                    // Only prices and quantity change; product, price id, bonus quantity and Ativo
                    // keep their stored values, so an inactive item matched here stays inactive.
                    pedidoItemUpdate.Valor = pedidoItem.Valor;
                    pedidoItemUpdate.ValorComDesconto = pedidoItem.ValorComDesconto;
                    pedidoItemUpdate.ValorComAcrescimo = pedidoItem.ValorComAcrescimo;
                    pedidoItemUpdate.Quantidade = pedidoItem.Quantidade;
                    pedidoItemUpdate.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                    context.SaveChanges();

                }
                else
                {
                    // New items take pedido.Id as their order id; the first failed insert stops
                    // the loop and marks retorno.
                    var retornoPedidoItem = new PedidoItemBusiness().InsertPedidoItem(context, pedidoItem, pedido.Id);

                    if (!retornoPedidoItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornoPedidoItem.Mensagem;
                        return;
                    }
                }
            }

            return;
        }

    }
}
