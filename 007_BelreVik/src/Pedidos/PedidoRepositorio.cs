/*
 * Reads and updates sales orders through stored procedures and an entity context. Each query
 * method replaces the inherited ListaParametros with a new list and passes it to ExecuteDataTable
 * along with a procedure named after the method. The result is then handled in one of three ways:
 * mapped straight to DTOs with ToList<T>, wrapped in a DataSet, or rebuilt from flat rows into
 * nested DTO trees by grouping on ids and keeping the first row for each key. The two status
 * methods load one order through SydeRo.Context, change its fields and hand it to the inherited
 * Save, catching any exception into a Retorno. The two Verifica methods read one value and compare
 * it with "1".
 */
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Funcoes;
using System;
using System.Collections.Generic;
using System.Linq;
using BelreVik.Base;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;

namespace BelreVik.Pedidos
{
    /// <summary>
    /// Gets ListaParametros, ExecuteDataTable and Save from BaseRepositorio&lt;Pedido&gt;. Each
    /// method assigns a new ListaParametros before adding its own parameters, so parameters from an
    /// earlier call on the same instance are not sent again.
    /// </summary>
    public class PedidoRepositorio : BaseRepositorio<Pedido>
    {
        /// <summary>
        /// Returns the orders for a user as a tree of header, items and approvals. The tree is
        /// built in memory from one flat result set, in which order and item columns repeat on
        /// every row.
        /// </summary>
        public List<PedidoDTO> SelectPedido(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            // Returns one DataTable whose rows each carry the order header, one item and, where
            // present, one approval. All three levels below are cut from this same table.
            var retornoTeste = ExecuteDataTable("SelectPedido", ListaParametros);

            // Maps each row to SelectPedidoDTO. The later passes read the item and approval
            // columns from these same objects, so they are not mapped again.
            var retorno = retornoTeste.ToList<SelectPedidoDTO>();

            List<PedidoDTO> pedidos = new List<PedidoDTO>();

            // Projects every row to a header, then groups by Id and keeps the first of each group.
            // This gives one PedidoDTO per order, with header values taken from its first row. For
            // example, six rows for order 10, made of items 1 and 2 each paired with approvals 7,
            // 8 and 9, collapse to one order here. Unlike the other two order queries, this header
            // also copies Familia and IdFamilia.
            pedidos = (from s in retorno
                       select new PedidoDTO()
                       {
                           Id = s.IdPedido,
                           IdPedido = s.IdPedido,
                           IdEmpresa = s.IdEmpresa,
                           NumeroPedido = s.NumeroPedido,
                           IdCliente = s.IdCliente,
                           CodigoCliente = s.CodigoCliente,
                           Cliente = s.Cliente,
                           IdFaturamento = s.IdFaturamento,
                           Faturamento = s.Faturamento,
                           IdFormaPagamento = s.IdFormaPagamento,
                           FormaPagamento = s.FormaPagamento,
                           DataPedido = s.DataPedido,
                           IdTipoPagamento = s.IdTipoPagamento,
                           TipoPagamento = s.TipoPagamento,
                           IdTipoStatusPedido = s.IdTipoStatusPedido,
                           IdTipoStatusIntegracao = s.IdTipoStatusIntegracao,
                           TipoStatusPedido = s.TipoStatusPedido,
                           ValorTotalPedido = s.ValorTotalPedido,
                           ValorTotalComDescontoPedido = s.ValorTotalComDescontoPedido,
                           TotalDescontoPedido = s.TotalDescontoPedido,
                           StatusEnvio = s.StatusEnvio,
                           ObservacaoPedido = s.ObservacaoPedido,
                           IdUsuario = s.IdUsuario,
                           DiasGerado = s.DiasGerado,
                           CorStatusPedido = s.CorStatusPedido,
                           IdCondicaoPagamento = s.IdCondicaoPagamento,
                           GUID = s.GUID,
                           Bonificacao = s.Bonificacao,
                           Familia = s.Familia,
                           IdFamilia = s.IdFamilia
                       }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            // Fills the items of each order by scanning the whole row list once per order. The
            // cost grows with orders times rows.
            foreach (PedidoDTO pedido in pedidos)
            {
                // Keeps the rows of this order, projects them to items and keeps the first row per
                // item Id. In the six-row example, items 1 and 2 each appear three times, once per
                // approval, and end up as two items. ListaPedidoItemDesconto is set to an empty
                // list, so callers can add to it without a null check.
                pedido.ListaPedidoItem = (from s in retorno where s.IdPedido == pedido.IdPedido
                                          select new PedidoItemDTO()
                {
                    Id = s.IdPedidoItem,
                    IdPedido = s.IdPedido,
                    IdCliente = s.IdCliente,
                    GUID = s.GUIDItem,
                    IdProduto = s.IdProduto,
                    NomeProdutoItem = s.Produto,
                    Produto = s.Produto,
                    Quantidade = s.QuantidadeProduto,
                    QuantidadeBonificacao = s.QuantidadeBonificacao,
                    ValorPedidoItem = s.ValorPedidoItem,
                    ValorPedidoItemComDesconto = s.ValorPedidoItemComDesconto,
                    ValorPedidoItemComAcrescimo = s.ValorPedidoItemComAcrescimo,
                    ValorPedidoItemTotal = s.ValorPedidoItemTotal,
                    ValorPedidoItemTotalComDesconto = s.ValorPedidoItemTotalComDesconto,
                    TotalDescontoPedidoItem = s.TotalDescontoPedidoItem,
                    DescontoPedidoItem = s.DescontoPedidoItem,
                    FlagDesconto = s.FlagDesconto,
                    TotalPesoProdutoItem = s.TotalPesoProdutoItem,
                    IdTipoAreaFuncionalidade = s.IdTipoAreaFuncionalidade,
                    ListaPedidoItemDesconto = new List<PedidoItemDescontoDTO>()
                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }

            // Approvals are filled in a second pass over the same orders and the same row list,
            // separate from the item pass.
            foreach (PedidoDTO pedido in pedidos)
            {
                // Only rows that carry an approval id become approvals, so an order with no
                // approval rows gets an empty list rather than null. Grouping by approval Id
                // undoes the repeats caused by items: in the six-row example, approvals 7, 8 and 9
                // each appear twice and end up as three entries.
                pedido.ListaPedidoAprovacao = (from s in retorno
                                               where s.IdPedido == pedido.IdPedido && s.IdPedidoAprovacao != null
                                               select new PedidoAprovacaoDTO()
                                               {
                                                   // The filter above guarantees that IdPedidoAprovacao
                                                   // has a value. IdUsuarioAprovador does not get that
                                                   // check, so any row with an approval id must also
                                                   // carry an approver id, or .Value throws
                                                   // InvalidOperationException. The status fields are
                                                   // copied from the same row's order status columns.
                                                   Id = s.IdPedidoAprovacao.Value,
                                                   IdPedido = s.IdPedido,
                                                   IdUsuario = s.IdUsuarioAprovador.Value,
                                                   Usuario = s.Aprovador,
                                                   Justificativa = s.Justificativa,
                                                   IdTipoStatusPedido = s.IdTipoStatusPedido,
                                                   TipoStatusPedido = s.TipoStatusPedido,
                                               }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }

            return pedidos;
        }

        /// <summary>
        /// Loads one order by its Id through the SelectPedidoPorIdRetorno procedure and fills its
        /// items and approvals, in the same way as SelectPedido but for a single order.
        /// </summary>
        public PedidoDTO SelectPedidoPorIdRetorno(int Id)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Id", Id));

            var retornoTeste = ExecuteDataTable("SelectPedidoPorIdRetorno", ListaParametros);

            var retorno = retornoTeste.ToList<SelectPedidoDTO>();

            PedidoDTO pedidos = new PedidoDTO();

            // FirstOrDefault takes the header from the first row. When the procedure returns no
            // rows, the result is null and the next statement throws NullReferenceException, so
            // the caller must pass an id that exists. Familia and IdFamilia are not copied here.
            pedidos = (from s in retorno
                       select new PedidoDTO()
                       {
                           Id = s.IdPedido,
                           IdPedido = s.IdPedido,
                           IdEmpresa = s.IdEmpresa,
                           NumeroPedido = s.NumeroPedido,
                           IdCliente = s.IdCliente,
                           CodigoCliente = s.CodigoCliente,
                           Cliente = s.Cliente,
                           IdFaturamento = s.IdFaturamento,
                           Faturamento = s.Faturamento,
                           IdFormaPagamento = s.IdFormaPagamento,
                           FormaPagamento = s.FormaPagamento,
                           DataPedido = s.DataPedido,
                           IdTipoPagamento = s.IdTipoPagamento,
                           TipoPagamento = s.TipoPagamento,
                           IdTipoStatusPedido = s.IdTipoStatusPedido,
                           IdTipoStatusIntegracao = s.IdTipoStatusIntegracao,
                           TipoStatusPedido = s.TipoStatusPedido,
                           ValorTotalPedido = s.ValorTotalPedido,
                           ValorTotalComDescontoPedido = s.ValorTotalComDescontoPedido,
                           TotalDescontoPedido = s.TotalDescontoPedido,
                           StatusEnvio = s.StatusEnvio,
                           ObservacaoPedido = s.ObservacaoPedido,
                           IdUsuario = s.IdUsuario,
                           DiasGerado = s.DiasGerado,
                           CorStatusPedido = s.CorStatusPedido,
                           IdCondicaoPagamento = s.IdCondicaoPagamento,
                           GUID = s.GUID,
                           Bonificacao = s.Bonificacao
                       }).FirstOrDefault();

            // The filter on the header's IdPedido keeps only rows of the first order, in case the
            // procedure returns rows for more than one. Items are deduplicated by item Id. Unlike
            // SelectPedido, ListaPedidoItemDesconto is not set here.
            pedidos.ListaPedidoItem = (from s in retorno
                                       where s.IdPedido == pedidos.IdPedido
                                      select new PedidoItemDTO()
                                      {
                                          Id = s.IdPedidoItem,
                                          IdPedido = s.IdPedido,
                                          IdCliente = s.IdCliente,
                                          GUID = s.GUIDItem,
                                          IdProduto = s.IdProduto,
                                          NomeProdutoItem = s.Produto,
                                          Produto = s.Produto,
                                          Quantidade = s.QuantidadeProduto,
                                          QuantidadeBonificacao = s.QuantidadeBonificacao,
                                          ValorPedidoItem = s.ValorPedidoItem,
                                          ValorPedidoItemComDesconto = s.ValorPedidoItemComDesconto,
                                          ValorPedidoItemComAcrescimo = s.ValorPedidoItemComAcrescimo,
                                          ValorPedidoItemTotal = s.ValorPedidoItemTotal,
                                          ValorPedidoItemTotalComDesconto = s.ValorPedidoItemTotalComDesconto,
                                          TotalDescontoPedidoItem = s.TotalDescontoPedidoItem,
                                          DescontoPedidoItem = s.DescontoPedidoItem,
                                          FlagDesconto = s.FlagDesconto,
                                          TotalPesoProdutoItem = s.TotalPesoProdutoItem,
                                          IdTipoAreaFuncionalidade = s.IdTipoAreaFuncionalidade
                                      }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            // Same approval rule as in SelectPedido: rows without an approval id are skipped, and
            // rows that have one need an approver id so that .Value does not throw.
            pedidos.ListaPedidoAprovacao = (from s in retorno
                                            where s.IdPedido == pedidos.IdPedido && s.IdPedidoAprovacao != null
                                            select new PedidoAprovacaoDTO()
                                            {
                                                Id = s.IdPedidoAprovacao.Value,
                                                IdPedido = s.IdPedido,
                                                IdUsuario = s.IdUsuarioAprovador.Value,
                                                Usuario = s.Aprovador,
                                                Justificativa = s.Justificativa,
                                                IdTipoStatusPedido = s.IdTipoStatusPedido,
                                                TipoStatusPedido = s.TipoStatusPedido,
                                            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            return pedidos;
        }

        /// <summary>
        /// Loads one order through the SelectPedidoPorId procedure, with header and items only. No
        /// approvals are loaded and IdEmpresa is not copied.
        /// </summary>
        public PedidoDTO SelectPedidoPorId(int IdPedido)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdPedido", IdPedido));

            var retornoTeste = ExecuteDataTable("SelectPedidoPorId", ListaParametros);

            var retorno = retornoTeste.ToList<SelectPedidoDTO>();

            List<PedidoDTO> pedidos = new List<PedidoDTO>();

            // Groups by IdPedido, which equals Id here, and keeps the first row per order. With no
            // rows the list is empty, the loop below does nothing, and the method returns null
            // without throwing.
            pedidos = (from s in retorno
                       select new PedidoDTO()
                       {
                           Id = s.IdPedido,
                           IdPedido = s.IdPedido,
                           NumeroPedido = s.NumeroPedido,
                           IdCliente = s.IdCliente,
                           CodigoCliente = s.CodigoCliente,
                           Cliente = s.Cliente,
                           IdFaturamento = s.IdFaturamento,
                           Faturamento = s.Faturamento,
                           IdFormaPagamento = s.IdFormaPagamento,
                           FormaPagamento = s.FormaPagamento,
                           DataPedido = s.DataPedido,
                           IdTipoPagamento = s.IdTipoPagamento,
                           TipoPagamento = s.TipoPagamento,
                           IdTipoStatusPedido = s.IdTipoStatusPedido,
                           IdTipoStatusIntegracao = s.IdTipoStatusIntegracao,
                           TipoStatusPedido = s.TipoStatusPedido,
                           ValorTotalPedido = s.ValorTotalPedido,
                           ValorTotalComDescontoPedido = s.ValorTotalComDescontoPedido,
                           TotalDescontoPedido = s.TotalDescontoPedido,
                           StatusEnvio = s.StatusEnvio,
                           ObservacaoPedido = s.ObservacaoPedido,
                           IdUsuario = s.IdUsuario,
                           DiasGerado = s.DiasGerado,
                           CorStatusPedido = s.CorStatusPedido,
                           IdCondicaoPagamento = s.IdCondicaoPagamento,
                           GUID = s.GUID,
                           Bonificacao = s.Bonificacao
                       }).GroupBy(g => g.IdPedido).Select(s => s.First()).ToList();

            foreach (PedidoDTO pedido in pedidos)
            {
                // These items leave IdPedido, IdCliente and GUID unset, unlike the other two order
                // queries. They are the only ones that copy CodigoProduto. Duplicates are removed
                // by item Id, keeping the first row.
                pedido.ListaPedidoItem = (from s in retorno
                                          where s.IdPedido == pedido.IdPedido
                                      select new PedidoItemDTO()
                                      {
                                          Id = s.IdPedidoItem,
                                          IdProduto = s.IdProduto,
                                          NomeProdutoItem = s.Produto,
                                          CodigoProduto = s.CodigoProduto,
                                          Produto = s.Produto,
                                          Quantidade = s.QuantidadeProduto,
                                          QuantidadeBonificacao = s.QuantidadeBonificacao,
                                          ValorPedidoItem = s.ValorPedidoItem,
                                          ValorPedidoItemComDesconto = s.ValorPedidoItemComDesconto,
                                          ValorPedidoItemComAcrescimo = s.ValorPedidoItemComAcrescimo,
                                          ValorPedidoItemTotal = s.ValorPedidoItemTotal,
                                          ValorPedidoItemTotalComDesconto = s.ValorPedidoItemTotalComDesconto,
                                          TotalDescontoPedidoItem = s.TotalDescontoPedidoItem,
                                          DescontoPedidoItem = s.DescontoPedidoItem,
                                          FlagDesconto = s.FlagDesconto,
                                          TotalPesoProdutoItem = s.TotalPesoProdutoItem
                                      }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }

            // If the procedure returns rows for several orders, only the first group is returned.
            return pedidos.FirstOrDefault();
        }

        /// <summary>
        /// Builds purchase suggestions for each client of a company. The flat rows are grouped
        /// first by client and then by product inside each client.
        /// </summary>
        public List<SugestaoPedidoDTO> SelectSugestaoPedido(int IdEmpresa, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            var retornoTeste = ExecuteDataTable("SelectSugestaoPedido", ListaParametros);

            var retorno = retornoTeste.ToList<SelectSugestaoPedidoDTO>();

            List<SugestaoPedidoDTO> clientes = new List<SugestaoPedidoDTO>();

            // One entry per distinct IdCliente, in order of first appearance.
            clientes = (from s in retorno
                        select new SugestaoPedidoDTO()
                        {
                            IdCliente = s.IdCliente
                        }).GroupBy(g => g.IdCliente).Select(s => s.First()).ToList();

            foreach (SugestaoPedidoDTO cliente in clientes)
            {
                // Each client gets its products with their Media value. When a product repeats for
                // the same client, the first row's Media is kept and the later values are dropped.
                cliente.ListaSugestaoPedidoDetalhe = (from s in retorno
                                         where s.IdCliente == cliente.IdCliente
                                         select new SugestaoPedidoDetalheDTO()
                                         {
                                             IdProduto = s.IdProduto,
                                             Media = s.Media
                                         }).GroupBy(g => g.IdProduto).Select(s => s.First()).ToList();
            }

            return clientes;
        }

        /// <summary>
        /// Returns the raw procedure table wrapped in a new DataSet, with no mapping. The column
        /// layout is whatever SelectPedidoResumido produces.
        /// </summary>
        public DataSet SelectPedidoResumido(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectPedidoResumido", ListaParametros);

            // The DataSet is named "table". Adding the DataTable requires that it does not already
            // belong to another DataSet, or ADO.NET throws ArgumentException.
            DataSet ds = new DataSet("table");

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Same wrapping as SelectPedidoResumido, with an extra order-number filter passed to the
        /// procedure.
        /// </summary>
        public DataSet SelectPedidoDetalhado(int IdUsuario, int IdEmpresa, string NumeroPedido, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            // A null NumeroPedido gives a parameter whose Value is null. ADO.NET treats that as
            // not supplied, not as DBNull.
            ListaParametros.Add(new SqlParameter("@NumeroPedido", NumeroPedido));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectPedidoDetalhado", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Builds a financial statement for each client of a user: credit figures at client level
        /// and a list of payment entries below them.
        /// </summary>
        public List<ExtratoFinanceiroDTO> SelectExtratoFinanceiro(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var retornoTeste = ExecuteDataTable("SelectExtratoFinanceiro", ListaParametros);

            var retorno = retornoTeste.ToList<SelectExtratoFinanceiroDTO>();

            List<ExtratoFinanceiroDTO> extrato = new List<ExtratoFinanceiroDTO>();

            // One entry per IdCliente. CreditoAprovado, CreditoDisponivel and CreditoUtilizado
            // come from the client's first row.
            extrato = (from s in retorno
                       select new ExtratoFinanceiroDTO()
                       {
                           IdCliente = s.IdCliente,
                           CreditoAprovado = s.CreditoAprovado,
                           CreditoDisponivel = s.CreditoDisponivel,
                           CreditoUtilizado = s.CreditoUtilizado
                       }).GroupBy(g => g.IdCliente).Select(s => s.First()).ToList();

            foreach (ExtratoFinanceiroDTO cliente in extrato)
            {
                // The detail rows are deduplicated on all five fields together, and anonymous
                // types compare by value. Two rows that match in order number, payment form, due
                // date, status and value collapse to one. For example, two entries of 100 for the
                // same order, form, date and status become a single entry.
                cliente.ListaExtratoFinanceiroDetalhe = (from s in retorno
                                          where s.IdCliente == cliente.IdCliente
                                          select new ExtratoFinanceiroDetalheDTO()
                                          {
                                              FormaPagamento = s.FormaPagamento,
                                              NumeroPedido = s.NumeroPedido,
                                              DataVencimento = s.DataVencimento,
                                              Status = s.Status,
                                              Valor = s.Valor
                                          }).GroupBy(g => new { g.NumeroPedido, g.FormaPagamento, g.DataVencimento, g.Status, g.Valor }).Select(s => s.First()).ToList();
            }

            return extrato;
        }

        /// <summary>
        /// Same wrapping as SelectPedidoResumido, but calls the SelectPedidoAnalitico procedure.
        /// </summary>
        public DataSet SelectPedidoAnalitico(int IdUsuario, int IdEmpresa, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));

            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectPedidoAnalitico", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// Maps the company's discount rows directly to DescontoDTO, with no grouping.
        /// </summary>
        public List<DescontoDTO> SelectDesconto(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectDesconto", ListaParametros).ToList<DescontoDTO>();

        }

        /// <summary>
        /// Maps the company's order status rows directly to StatusPedidoDTO.
        /// </summary>
        public List<StatusPedidoDTO> SelectStatusPedido(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectStatusPedido", ListaParametros).ToList<StatusPedidoDTO>();

        }

        /// <summary>
        /// Takes no parameters. It still assigns a new, empty ListaParametros, so no parameters
        /// from an earlier call reach this procedure.
        /// </summary>
        public List<TabsPedidoDTO> SelectTabsPedido()
        {
            ListaParametros = new List<SqlParameter>();

            return ExecuteDataTable("SelectTabsPedido", ListaParametros).ToList<TabsPedidoDTO>();

        }

        /// <summary>
        /// Builds a three-level tree from flat rows: payment form with family, then payment type,
        /// then billing option. Empty child lists stand in for null wherever a level has no named
        /// entries.
        /// </summary>
        public List<CondicaoPagamentoDTO> SelectCondicaoPagamento(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            var retornoTeste = ExecuteDataTable("SelectCondicaoPagamento", ListaParametros);

            var retorno = retornoTeste.ToList<SelectCondicaoPagamentoDTO>();

            List<CondicaoPagamentoDTO> formas = new List<CondicaoPagamentoDTO>();

            // The top level is keyed by the pair (IdFormaPagamento, IdFamilia), so one form listed
            // under two families gives two nodes. IdCondicaoPagamento comes from the first row of
            // each pair.
            formas = (from s in retorno
                      select new CondicaoPagamentoDTO()
                      {
                          IdCondicaoPagamento = s.IdCondicaoPagamento,
                          IdFormaPagamento = s.IdFormaPagamento,
                          FormaPagamento = s.FormaPagamento,
                          IdFamilia = s.IdFamilia,
                          Familia = s.Familia
                      }).GroupBy(g => new { g.IdFormaPagamento, g.IdFamilia }).Select(s => s.First()).ToList();

            foreach (CondicaoPagamentoDTO condicao in formas)
            {
                // A type list is built only when some row for this form has a non-empty
                // TipoPagamento. This test matches on the form alone, while the query below also
                // matches on family.
                if (retorno.Where(w => w.IdFormaPagamento == condicao.IdFormaPagamento && !string.IsNullOrEmpty(w.TipoPagamento)).Count() > 0)
                {
                    // Collects this form and family's rows, one per IdTipoPagamento, keeping the
                    // first row's condition id and family. For example, rows (form 3, family 1,
                    // type 8), (form 3, family 1, type 8) and (form 3, family 1, type 9) give
                    // types 8 and 9.
                    condicao.ListaTipoPagamento = (from s in retorno
                                                   where s.IdFormaPagamento == condicao.IdFormaPagamento && s.IdFamilia == condicao.IdFamilia
                                                   select new TipoPagamentoDTO()
                                                   {
                                                       IdCondicaoPagamento = s.IdCondicaoPagamento,
                                                       IdFormaPagamento = condicao.IdFormaPagamento,
                                                       IdTipoPagamento = s.IdTipoPagamento,
                                                       TipoPagamento = s.TipoPagamento,
                                                       IdFamilia = s.IdFamilia
                                                   }).GroupBy(g => g.IdTipoPagamento).Select(s => s.First()).ToList();

                    foreach (TipoPagamentoDTO tipo in condicao.ListaTipoPagamento)
                    {
                        // Billing options are built only when some row for this form and type has
                        // a non-empty Faturamento. As in the test above, family is not part of
                        // this check.
                        if (retorno.Where(w => w.IdFormaPagamento == condicao.IdFormaPagamento && w.IdTipoPagamento == tipo.IdTipoPagamento && !string.IsNullOrEmpty(w.Faturamento)).Count() > 0)
                        {
                            // Keeps rows for this form, type and the type's family, one per
                            // IdFaturamento. IdTipoPagamento is copied from the parent node, so
                            // children always point to their parent.
                            tipo.ListaFaturamento = (from s in retorno
                                                     where s.IdFormaPagamento == condicao.IdFormaPagamento && s.IdTipoPagamento == tipo.IdTipoPagamento
                                                     && s.IdFamilia == tipo.IdFamilia
                                                     select new FaturamentoDTO()
                                                     {
                                                         IdCondicaoPagamento = s.IdCondicaoPagamento,
                                                         IdTipoPagamento = tipo.IdTipoPagamento,
                                                         IdFaturamento = s.IdFaturamento,
                                                         Faturamento = s.Faturamento
                                                     }).GroupBy(g => g.IdFaturamento).Select(s => s.First()).ToList();
                        }
                        else
                        {
                            // An empty list, not null, when no billing name exists for this form
                            // and type.
                            tipo.ListaFaturamento = new List<FaturamentoDTO>();
                        }
                    }
                }
                else
                {
                    // Forms with no named payment type get an empty list. Their children are never
                    // built.
                    condicao.ListaTipoPagamento = new List<TipoPagamentoDTO>();
                }
            }

            return formas;
        }

        /// <summary>
        /// Maps the tax rows for a user and company directly to ImpostoDTO.
        /// </summary>
        public List<ImpostoDTO> SelectImposto(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectImposto", ListaParametros).ToList<ImpostoDTO>();

        }

        /// <summary>
        /// Maps the available budget rows for a user and company directly to
        /// SelectVerbaDisponivelDTO.
        /// </summary>
        public List<SelectVerbaDisponivelDTO> SelectVerbaDisponivel(int IdUsuario, int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectVerbaDisponivel", ListaParametros).ToList<SelectVerbaDisponivelDTO>();

        }

        /// <summary>
        /// Records the result of sending an order: integration status, serialized payload, external
        /// code and error. It may also change the order status.
        /// </summary>
        public ZenraVel.Retornos.Retorno AlteraStatusPedido(int idPedido, int status, string erro, QualeMex.Integracao.Cyvilia.PayloadPedidoCyviliaDTO pedido, string idPedidoCyvilia)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                using (var context = new SydeRo.Context())
                {
                    // If no order has this id, pedidoAtual is null and the next assignment throws.
                    // The catch below then turns that into a failed Retorno.
                    var pedidoAtual = context.Pedidos.Where(w => w.Id == idPedido).FirstOrDefault();

                    pedidoAtual.IdTipoStatusIntegracao = status;

                    // Integration status 5201 or 5204 sets order status 4609, and 5203 sets 4610.
                    // Any other value changes only IdTipoStatusIntegracao and leaves the order
                    // status as it was.
                    if (status == 5201 || status == 5204)
                    {
                        pedidoAtual.IdTipoStatusPedido = 4609;
                    }
                    else if (status == 5203)
                    {
                        pedidoAtual.IdTipoStatusPedido = 4610;
                    }

                    // Newtonsoft serializes the payload as given. A null pedido produces the JSON
                    // text null, which is stored as is.
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(pedido);

                    pedidoAtual.Json = json;

                    // Stores the server's local current time as the update time.
                    pedidoAtual.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat); ;

                    // The external code and the error are written only when non-empty. An empty
                    // value keeps whatever the order already had, so an old error stays on the
                    // order after a later successful call.
                    if (!string.IsNullOrEmpty(idPedidoCyvilia))
                    {
                        pedidoAtual.CodigoIntegracao = idPedidoCyvilia;
                    }

                    if (!string.IsNullOrEmpty(erro))
                    {
                        pedidoAtual.ErroIntegracao = erro;
                    }

                    // The entity comes from the context opened above and is passed to the
                    // inherited Save while that context is still open.
                    Save(pedidoAtual);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the lookup, serialization or Save, ends here. The
                // caller gets only this fixed message, and the exception details are not passed
                // on.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao enviar pedido";
            }

            return retorno;
        }

        /// <summary>
        /// Sets the order status directly to the given value and refreshes DataAtualizacao.
        /// Integration fields are left untouched.
        /// </summary>
        public ZenraVel.Retornos.Retorno AlteraStatusPedidoEmitido(int idPedido, int status)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                using (var context = new SydeRo.Context())
                {
                    var pedidoAtual = context.Pedidos.Where(w => w.Id == idPedido).FirstOrDefault();

                    // A missing order makes pedidoAtual null, and this line throws. As in
                    // AlteraStatusPedido, the catch reports that as a failed Retorno.
                    pedidoAtual.IdTipoStatusPedido = status;

                    pedidoAtual.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat); ;

                    Save(pedidoAtual);
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao enviar pedido";
            }

            return retorno;
        }

        /// <summary>
        /// Checks whether a payment condition is allowed for a client of a company. The procedure's
        /// first value decides the answer.
        /// </summary>
        public bool VerificaCondicaoPagamentoCliente(int IdEmpresa, int IdCliente, int IdCondicaoPagamento)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            ListaParametros.Add(new SqlParameter("@IdCondicaoPagamento", IdCondicaoPagamento));

            // The untyped ToList yields values that are compared as strings. FirstOrDefault gives
            // null when the procedure returns nothing.
            var retorno = ExecuteDataTable("VerificaCondicaoPagamentoCliente", ListaParametros).ToList().FirstOrDefault();

            // Only the exact string "1" gives true. "0", any other text, or an empty result (null)
            // gives false.
            return retorno == "1" ? true : false;
        }

        /// <summary>
        /// Same pattern as VerificaCondicaoPagamentoCliente, with the same three parameters, but
        /// calls the VerificaClienteInadimplente procedure.
        /// </summary>
        public bool VerificaClienteInadimplente(int IdEmpresa, int IdCliente, int IdCondicaoPagamento)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            ListaParametros.Add(new SqlParameter("@IdCondicaoPagamento", IdCondicaoPagamento));

            var retorno = ExecuteDataTable("VerificaClienteInadimplente", ListaParametros).ToList().FirstOrDefault();

            // True only when the first value is exactly "1". An empty result counts as false.
            return retorno == "1" ? true : false;
        }
    }
}
