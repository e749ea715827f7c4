/*
 * Tests the app's order endpoints for company 66, whose items are checked against the stock
 * service set up as URLBaseIntegracaoCyvilia. Cena builds the shared scene: the company row of id
 * 66, a seller, a client and two products, and it registers the stock replies for both products
 * before any request is sent. Each test then posts JSON through ApisExternas.App. It reads the
 * resulting orders and items back with a fresh database context and matches them by client, status
 * and item.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// An order from the app for the Cyvilia company (66) (ServiceAppEnvio.InsertPedido and
    /// UpdatePedido over JSON): each item's stock is asked of Cyvilia first; the items Cyvilia has make
    /// one order, the ones it lacks another one left in the portfolio (EmCarteira); an order whose
    /// items in stock come under R$ 300 is refused.
    /// </summary>
    [Collection("Servidor")]
    public class PedidoCyviliaAppTests
    {
        public PedidoCyviliaAppTests(ServidorFixture servidor)
        {
        }

        /// <summary>A seller and a client of the Cyvilia company, a product Cyvilia has 100 of and one it has 1 of.</summary>
        static void Cena(out Usuario usuario, out Cliente cliente, out Produto produto, out Produto faltando)
        {
            // The company must have exactly id 66, the id the requests send, so it is fetched, or
            // rows are made up to it, through Registros.EmpresaDeId.
            var empresa = Registros.EmpresaDeId(66);
            usuario = Cadastro.Usuario(empresa, "senha");
            cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), CNPJ = "11444777000161", IdEmpresa = empresa.Id });
            // The stocked code is a random 8-digit number and the short one is that code with "7"
            // appended, so the two always differ, e.g. 12345678 and 123456787.
            string comEstoque = new Random().Next(10000000, 99999999).ToString(), semEstoque = comEstoque + "7";
            produto = Registros.Produto(empresa, comEstoque);
            faltando = Registros.Produto(empresa, semEstoque);
            // The stock replies are keyed by product code: saldo 100 covers the 10 units ordered
            // of the first product, and saldo 1 falls short of the 5 units ordered of the second.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + comEstoque, new { saldo = 100 });
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + semEstoque, new { saldo = 1 });
        }

        [Fact]
        public void OsItensSemEstoqueNaCyviliaVaoParaUmPedidoEmCarteira()
        {
            Cena(out var usuario, out var cliente, out var produto, out var faltando);
            string guid = Guid.NewGuid().ToString();

            // Worked values: the stocked item is 10 × 40 = 400, at or above the 300 minimum, so
            // the order goes through, and the 5 × 40 item without stock is moved out.
            var resposta = ApisExternas.App("ServiceAppEnvio.svc/InsertPedido", new
            {
                IdUsuario = usuario.Id, IdCliente = cliente.Id, IdEmpresa = 66, IdCondicaoPagamento = Registros.Condicao(new WellaNix.Global.Empresa { Id = 66 }).Id, IdTipoStatusPedido = 4600,
                GUID = guid, CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 08:30:00",
                ListaPedidoItemRequisicao = new[]
                {
                    new { IdProduto = produto.Id, Preco = 40m, Valor = 40m, ValorComDesconto = 40m, Quantidade = 10, GUID = guid },
                    new { IdProduto = faltando.Id, Preco = 40m, Valor = 40m, ValorComDesconto = 40m, Quantidade = 5, GUID = guid },
                },
            });

            // Mensagem is the assertion's failure text, so a refused order shows the service's
            // reason.
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // The client is new to this test, so every order for it comes from this one
                // request; a count of two means the split happened once.
                var pedidos = contexto.Pedidos.Where(p => p.IdCliente == cliente.Id).ToList();
                Assert.Equal(2, pedidos.Count);
                // The order kept under the sent status 4600 holds only the stocked product, and
                // the split one under 4608 holds only the short product; Single fails if either
                // status has more than one order or item.
                var realizado = pedidos.Single(p => p.IdTipoStatusPedido == 4600);
                var carteira = pedidos.Single(p => p.IdTipoStatusPedido == 4608);
                Assert.Equal(produto.Id, contexto.PedidoItems.Single(i => i.IdPedido == realizado.Id).IdProduto);
                Assert.Equal(faltando.Id, contexto.PedidoItems.Single(i => i.IdPedido == carteira.Id).IdProduto);
            }
        }

        [Fact]
        public void AEdicaoPedeEstoqueDeNovoEAbaixoDe300ERecusada()
        {
            Cena(out var usuario, out var cliente, out var produto, out var faltando);
            // An existing order holding one item of the stocked product, made by Registros.Pedido,
            // is what UpdatePedido edits.
            var pedido = Registros.Pedido(usuario, cliente, null, produto);
            int idItem;
            using (var contexto = new SydeRo.Context())
                idItem = contexto.PedidoItems.Single(i => i.IdPedido == pedido.Id).Id;
            // Builds the edit body: the existing item, identified by idItem, at the given
            // quantity, followed by any new items sent without an Id.
            object Edicao(int quantidade, params object[] novos) => new
            {
                pedido.Id, IdUsuario = usuario.Id, IdCliente = cliente.Id, IdEmpresa = 66, pedido.IdCondicaoPagamento, IdTipoStatusPedido = 4600,
                CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 08:30:00",
                ListaPedidoItemRequisicao = new object[] { new { Id = idItem, IdProduto = produto.Id, Valor = 40m, ValorComDesconto = 40m, Quantidade = quantidade } }.Concat(novos),
            };

            // The first edit leaves only 5 × 40 = 200 of stocked value, under 300, so it is
            // refused; the second sets the item to 10 × 40 = 400 and adds 5 units of the short
            // product.
            var pequena = ApisExternas.App("ServiceAppEnvio.svc/UpdatePedido", Edicao(5));
            var editado = ApisExternas.App("ServiceAppEnvio.svc/UpdatePedido", Edicao(10, new { IdProduto = faltando.Id, Valor = 40m, ValorComDesconto = 40m, Quantidade = 5 }));

            Assert.False((bool)pequena["Sucesso"]);
            Assert.Equal("Não é possível enviar o pedido com valor total inferior a R$ 300,00", (string)pequena["Mensagem"]);
            Assert.True((bool)editado["Sucesso"], (string)editado["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // The item keeps its row and takes the accepted edit's quantity of 10; the refused
                // edit's 5 is not stored.
                Assert.Equal(10, contexto.PedidoItems.Find(idItem).Quantidade);
                // The added product, with saldo 1, ends up in a 4608 order of its own for the
                // client instead of on the edited order.
                var carteira = contexto.Pedidos.Single(p => p.IdCliente == cliente.Id && p.IdTipoStatusPedido == 4608);
                Assert.Equal(faltando.Id, contexto.PedidoItems.Single(i => i.IdPedido == carteira.Id).IdProduto);
            }
        }
    }
}
