/*
 * Exercises the app's order reads against data built through the Vendas helper. The first test
 * places two orders of one product by one seller at one store, then checks the order list, the
 * average-based suggestion and the month's bonus with its realized quantity. The second registers
 * tax, discount, billing, payment condition, price table, credit limit and a statement entry, and
 * checks each lookup list. The third checks that several bonuses and several statement entries all
 * come back.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// Orders in the app: the user's orders with their items (SelectPedido), the suggestion from the
    /// client's past orders (SelectSugestaoPedido) and the sales bonus of the month (SelectBonusVendas);
    /// the lists an order needs (SelectStatusPedido, SelectTabsPedido, SelectImposto, SelectDesconto,
    /// SelectCondicaoPagamento, SelectProdutoPrecoCliente); and the wallet's financial statement
    /// (SelectExtratoFinanceiro).
    /// </summary>
    [Collection("Servidor")]
    public class PedidoTests
    {
        public PedidoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsPedidosDoUsuarioASugestaoEOBonus()
        {
            var vendas = new Vendas();
            var vendedor = vendas.V.Usuario();
            var loja = vendas.V.Cliente();
            var produto = vendas.V.Produto();
            // Four units at 10 give this order a total of 40, the value checked below. The second
            // order, of seven units, feeds the suggestion and the bonus.
            var pedido = vendas.Pedir(vendedor, loja, (produto, 4, 10m));
            vendas.Pedir(vendedor, loja, (produto, 7, 10m));
            Cadastro.Salvar(new BonusVendas { Nome = "Volume", Indicador = "Unidades", Descricao = "Bônus do mês", Valor = "100", IdEmpresa = vendas.E });
            var hoje = DateTime.Today;

            var pedidos = App.Lista("SelectPedido?IdUsuario=" + vendedor.Id);
            // Both orders belong to the seller, so the list holds exactly two. The one checked is
            // picked by Id, because the order of the list is not asserted.
            Assert.Equal(2, pedidos.Length);
            var lido = pedidos.Single(p => (int)p["Id"] == pedido.Id);
            Assert.Equal(new[] { pedido.NumeroPedido, loja.Nome, "Boleto", "40" }, new[] { (string)lido["NumeroPedido"], (string)lido["Cliente"], (string)lido["FormaPagamento"], ((decimal)lido["ValorTotalPedido"]).ToString("0") });
            // Only this order's item comes back in its ListaPedidoItem, not the seven units of the
            // other order.
            Assert.Equal(new[] { produto.Nome + " 4" }, lido["ListaPedidoItem"].Select(i => i["Produto"] + " " + i["Quantidade"]));

            var sugestao = Assert.Single(App.Lista("SelectSugestaoPedido?IdEmpresa=" + vendas.E + "&IdUsuario=" + vendedor.Id + "&IdCliente=" + loja.Id));
            Assert.Equal(loja.Id, (int)sugestao["IdCliente"]);
            // Media comes back as 5 for orders of 4 and 7 units, whose mean is 5.5.
            Assert.Equal(new[] { produto.Id + " 5" }, sugestao["ListaSugestaoPedidoDetalhe"].Select(d => d["IdProduto"] + " " + d["Media"]));

            var bonus = Assert.Single(App.Lista("SelectBonusVendas?IdEmpresa=" + vendas.E + "&IdUsuario=" + vendedor.Id + "&Mes=" + hoje.Month + "&Ano=" + hoje.Year));
            Assert.Equal("Bônus do mês", (string)bonus["Descricao"]);
            Assert.Equal(new[] { "Volume Unidades 100" }, bonus["ListaBonusVendas"].Select(b => b["Titulo"] + " " + b["Indicador"] + " " + b["Valor"]));
            // RealQuantidade 11 is the sum of the two orders of this month, 4 plus 7.
            Assert.Equal(new[] { vendedor.Id + " 11" }, bonus["ListaRetornoRealizadoBonusVendas"].Select(r => r["IdUsuario"] + " " + (decimal)r["RealQuantidade"]));
        }

        [Fact]
        public void AsListasDoPedidoEOExtratoDaCarteira()
        {
            var vendas = new Vendas();
            var vendedor = vendas.V.Usuario();
            var loja = vendas.V.Cliente();
            int e = vendas.E;
            // The price and statement reads below pass only the seller and the company, yet expect
            // this store's rows, which they reach through this link.
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = vendedor.Id, IdCliente = loja.Id });
            Cadastro.Salvar(new Imposto { Nome = "ICMS", Descricao = "Estadual", IdEmpresa = e });
            Cadastro.Salvar(new Desconto { Descricao = "Promoção", IdEmpresa = e, IdTipoDesconto = 4701, IdTipoProporcao = 2100, Valor = 5 });
            var faturamento = Cadastro.Salvar(new Faturamento { IntervaloDias = 30, QuantidadeVezes = 3, DataInicioPagamento = DateTime.Today, IdEmpresa = e });
            var familia = Cadastro.Salvar(new Familia { Nome = "Bebidas", IdEmpresa = e });
            // This condition reuses the payment form of the helper's default condition, so both
            // list entries below show Boleto. It differs by its family and its three-part billing.
            var parcelado = Cadastro.Salvar(new CondicaoPagamento { Codigo = "3X", IdFormaPagamento = vendas.Condicao.IdFormaPagamento, IdTipoPagamento = 4502, IdFaturamento = faturamento.Id, IdFamilia = familia.Id, IdEmpresa = e });
            var produto = vendas.V.Produto();
            var tabela = Cadastro.Salvar(new TabelaPreco { Nome = "Varejo", Codigo = "T1", IdEmpresa = e });
            // The price points to its table by the code T1, not by Id, and the read is expected to
            // resolve that code to tabela.Id.
            var preco = Cadastro.Salvar(new ProdutoPreco { IdProduto = produto.Id, ValorIdeal = 9.9m, CodigoTabelaPreco = "T1", IdTipoProdutoPreco = 4900 });
            Cadastro.Salvar(new LimiteCredito { IdCliente = loja.Id, CreditoAprovado = 1000 });
            Cadastro.Salvar(new ExtratoFinanceiro { IdCliente = loja.Id, FormaPagamento = "Boleto", NumeroPedido = "P1", Vencimento = new DateTime(2030, 1, 10), Valor = 300, Status = "Aberto" });
            string u = "IdUsuario=" + vendedor.Id, empresa = "IdEmpresa=" + e;

            // Take(2) checks only the first two entries, so any further entries do not affect the
            // test.
            Assert.Equal(new[] { "Realizado", "Reprovado" }, App.Campo(App.Lista("SelectTabsPedido?" + u), "Nome").Take(2));
            Assert.Equal(new[] { 4600, 4601 }, App.Lista("SelectStatusPedido?" + empresa).Take(2).Select(s => (int)s["Id"]));
            Assert.Equal(new[] { "ICMS Estadual" }, App.Lista("SelectImposto?" + u + "&" + empresa).Select(i => i["Nome"] + " " + i["Descricao"]));
            Assert.Equal(new[] { "Promoção" }, App.Campo(App.Lista("SelectDesconto?" + empresa), "Nome"));
            var condicoes = App.Lista("SelectCondicaoPagamento?" + empresa);
            // The default condition has no family, so its line ends in a space after Boleto.
            Assert.Equal(new[] { vendas.Condicao.Id + " Boleto ", parcelado.Id + " Boleto Bebidas" }, condicoes.Select(c => c["IdCondicaoPagamento"] + " " + c["FormaPagamento"] + " " + c["Familia"]));
            // The billing is expected to read as 3x, built from QuantidadeVezes 3.
            Assert.Equal(new[] { "3x" }, condicoes[1]["ListaTipoPagamento"].SelectMany(t => t["ListaFaturamento"]).Select(f => (string)f["Faturamento"]));
            var precoLido = Assert.Single(App.Lista("SelectProdutoPrecoCliente?" + empresa + "&" + u));
            Assert.Equal(new[] { preco.Id, produto.Id, loja.Id, tabela.Id }, new[] { "Id", "IdProduto", "IdCliente", "IdTabela" }.Select(k => (int)precoLido[k]));

            var extrato = Assert.Single(App.Lista("SelectExtratoFinanceiro?" + u));
            // Available credit is approved minus used: 1000 - 300 = 700, where the used amount is
            // the one open entry of 300.
            Assert.Equal(new[] { 1000m, 300m, 700m }, new[] { "CreditoAprovado", "CreditoUtilizado", "CreditoDisponivel" }.Select(k => (decimal)extrato[k]));
            Assert.Equal(new[] { "P1 Boleto Aberto 300" }, extrato["ListaExtratoFinanceiroDetalhe"].Select(d => d["NumeroPedido"] + " " + d["FormaPagamento"] + " " + d["Status"] + " " + (decimal)d["Valor"]));
        }

        [Fact]
        public void CadaBonusTrazSuasRegrasEOExtratoTodosOsLancamentosDoDia()
        {
            var vendas = new Vendas();
            var vendedor = vendas.V.Usuario();
            var loja = vendas.V.Cliente();
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = vendedor.Id, IdCliente = loja.Id });
            Cadastro.Salvar(new BonusVendas { Nome = "Volume", Indicador = "Unidades", Descricao = "Bônus do mês", Valor = "100", IdEmpresa = vendas.E });
            Cadastro.Salvar(new BonusVendas { Nome = "Mix", Indicador = "Itens", Descricao = "Bônus do trimestre", Valor = "300", IdEmpresa = vendas.E });
            // Two open entries for the same store, 300 and 150, check that the statement lists
            // every entry and not just one.
            foreach (var (numero, valor) in new[] { ("P1", 300m), ("P2", 150m) })
                Cadastro.Salvar(new ExtratoFinanceiro { IdCliente = loja.Id, FormaPagamento = "Boleto", NumeroPedido = numero, Vencimento = new DateTime(2030, 1, 10), Valor = valor, Status = "Aberto" });
            var hoje = DateTime.Today;

            var bonus = App.Lista("SelectBonusVendas?IdEmpresa=" + vendas.E + "&IdUsuario=" + vendedor.Id + "&Mes=" + hoje.Month + "&Ano=" + hoje.Year);
            // Each bonus must list only its own rule. Sorting the joined strings makes the check
            // independent of the order the read returns.
            Assert.Equal(new[] { "Bônus do mês: Volume", "Bônus do trimestre: Mix" }, bonus.Select(b => b["Descricao"] + ": " + string.Join(", ", b["ListaBonusVendas"].Select(r => (string)r["Titulo"]))).OrderBy(b => b));
            var extrato = Assert.Single(App.Lista("SelectExtratoFinanceiro?IdUsuario=" + vendedor.Id));
            Assert.Equal(new[] { "P1 300", "P2 150" }, extrato["ListaExtratoFinanceiroDetalhe"].Select(d => d["NumeroPedido"] + " " + (decimal)d["Valor"]));
        }
    }
}
