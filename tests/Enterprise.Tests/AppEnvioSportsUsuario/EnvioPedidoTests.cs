/*
 * Drives one order through its life in the app: an insert, a resend with the same GUID, an edit,
 * approval by the seller's superior, then a discounted edit. A second test checks the body of a
 * first insert. Each step goes over JSON through App.Post and is checked both in the answer and in
 * the rows read back. App.Ler opens a fresh Context on each call, so a cached entity cannot hide a
 * change. The UsuarioHierarquia row makes the manager the seller's superior, and the approval call
 * relies on that.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Pedidos;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Orders from the app through ServiceAppEnvio (ProcessoPedido, ProcessoPedidoUpdate, PedidoBusiness):
    /// a new order with its items (a resend answers the saved order), its edit, which sends an
    /// order of 300 to 500 or with a 5 percent discount to the seller's superior for approval, and the superior's approval.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioPedidoTests
    {
        public EnvioPedidoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void PedidoEnviadoEditadoParaAprovacaoEAprovadoPeloSuperior()
        {
            var empresa = Cadastro.Empresa();
            var vendedor = Cadastro.Usuario(empresa, "x");
            var gerente = Cadastro.Usuario(empresa, "x");
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = vendedor.Id, IdSuperior = gerente.Id });
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Loja "), Codigo = "L1", IdEmpresa = empresa.Id });
            var produto = App.Produto(empresa, "Café");
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "B", IdEmpresa = empresa.Id });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30", IdFormaPagamento = forma.Id, IdTipoPagamento = (int)EnumFormaPagamento.Boleto, IdEmpresa = empresa.Id });
            // The order's GUID is how the resend is recognised and how the test finds the saved
            // row, since the id is never read from the first answer.
            var guid = Guid.NewGuid().ToString();
            var pedido = new
            {
                IdUsuario = vendedor.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = (int)EnumTipoStatusPedido.Realizado,
                GUID = guid, CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 08:30:00", Observacao = "Entregar cedo",
                ListaPedidoItemRequisicao = new[] { new { IdProduto = produto.Id, Valor = 10m, ValorComDesconto = 10m, Quantidade = 3, GUID = Guid.NewGuid().ToString() } },
            };

            var enviado = App.Post("ServiceAppEnvio.svc/InsertPedido", pedido);
            // The identical body is resent through App.Dados, so this call must succeed; it
            // answers with the order already saved, and the Single below fails if a second row was
            // made.
            var reenviado = App.Dados(App.Post("ServiceAppEnvio.svc/InsertPedido", pedido));

            Assert.True((bool)enviado["Sucesso"], (string)enviado["Mensagem"]);
            Pedido salvo;
            PedidoItem item;
            using (var contexto = new SydeRo.Context())
            {
                salvo = contexto.Pedidos.Single(p => p.GUID == guid);
                item = contexto.PedidoItems.Single(i => i.IdPedido == salvo.Id);
            }
            Assert.Equal(3, item.Quantidade);
            Assert.Equal(salvo.NumeroPedido, (string)reenviado["NumeroPedido"]);
            // Three units at 10 give 30. The resend's answer carries that total, the payment
            // form's description and the product name of its one item.
            Assert.Equal(30m, (decimal)reenviado["ValorTotalPedido"]);
            Assert.Equal("Boleto", (string)reenviado["FormaPagamento"]);
            Assert.Equal("Café", (string)Assert.Single(reenviado["ListaPedidoItem"])["Produto"]);

            // The edit names the existing item by its Id, so that item is updated. Four units at
            // 100 make 400, inside the 300 to 500 band, and the order goes to pending approval
            // even though Realizado is sent.
            var editado = App.Post("ServiceAppEnvio.svc/UpdatePedido", new
            {
                Id = salvo.Id, IdUsuario = vendedor.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = (int)EnumTipoStatusPedido.Realizado,
                ListaPedidoItemRequisicao = new[] { new { Id = item.Id, IdProduto = produto.Id, Valor = 100m, ValorComDesconto = 100m, Quantidade = 4 } },
            });

            Assert.True((bool)editado["Sucesso"], (string)editado["Mensagem"]);
            Assert.Equal((int)EnumTipoStatusPedido.PendenteAprovacao, App.Ler<Pedido>(salvo.Id).IdTipoStatusPedido);
            Assert.Equal(4, App.Ler<PedidoItem>(item.Id).Quantidade);

            // The superior approves. The answer carries the new status and one approval row, with
            // who approved and the justification.
            var aprovado = App.Post("ServiceAppEnvio.svc/UpdateStatusPedido", new { IdPedido = salvo.Id, IdUsuario = gerente.Id, IdCargo = 0, IdTipoStatus = (int)EnumTipoStatusPedido.Aprovado, Justificativa = "Ok" });

            Assert.Equal("Pedido aprovado com sucesso!", (string)aprovado["Mensagem"]);
            Assert.Equal((int)EnumTipoStatusPedido.Aprovado, (int)aprovado["Data"]["IdTipoStatusPedido"]);
            var aprovacao = Assert.Single(aprovado["Data"]["ListaPedidoAprovacao"]);
            Assert.Equal(gerente.Id, (int)aprovacao["IdUsuario"]);
            Assert.Equal("Ok", (string)aprovacao["Justificativa"]);
            Assert.Equal((int)EnumTipoStatusPedido.Aprovado, App.Ler<Pedido>(salvo.Id).IdTipoStatusPedido);

            // Six units at 95 instead of 100 is a 5 percent discount. The total is 570 discounted
            // or 600 at full price, both above 500, so here the pending status comes from the
            // discount and not from the band.
            var comDesconto = App.Post("ServiceAppEnvio.svc/UpdatePedido", new
            {
                Id = salvo.Id, IdUsuario = vendedor.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = (int)EnumTipoStatusPedido.Realizado,
                ListaPedidoItemRequisicao = new[] { new { Id = item.Id, IdProduto = produto.Id, Valor = 100m, ValorComDesconto = 95m, Quantidade = 6 } },
            });

            Assert.True((bool)comDesconto["Sucesso"], (string)comDesconto["Mensagem"]);
            Assert.Equal((int)EnumTipoStatusPedido.PendenteAprovacao, App.Ler<Pedido>(salvo.Id).IdTipoStatusPedido);
        }

        [Fact]
        public void OPedidoNovoRespondeComOPedidoSalvo()
        {
            var empresa = Cadastro.Empresa();
            var vendedor = Cadastro.Usuario(empresa, "x");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Loja "), Codigo = "L1", IdEmpresa = empresa.Id });
            var produto = App.Produto(empresa, "Café");
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "B", IdEmpresa = empresa.Id });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30", IdFormaPagamento = forma.Id, IdTipoPagamento = (int)EnumFormaPagamento.Boleto, IdEmpresa = empresa.Id });
            var guid = Guid.NewGuid().ToString();

            // Two units at 10 give 20. App.Dados asserts success, and its answer is the saved
            // order with its number, client and total.
            var enviado = App.Dados(App.Post("ServiceAppEnvio.svc/InsertPedido", new
            {
                IdUsuario = vendedor.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = (int)EnumTipoStatusPedido.Realizado,
                GUID = guid, CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 08:30:00",
                ListaPedidoItemRequisicao = new[] { new { IdProduto = produto.Id, Valor = 10m, ValorComDesconto = 10m, Quantidade = 2, GUID = Guid.NewGuid().ToString() } },
            }));

            Pedido salvo;
            using (var contexto = new SydeRo.Context())
                salvo = contexto.Pedidos.Single(p => p.GUID == guid);
            Assert.Equal(salvo.NumeroPedido, (string)enviado["NumeroPedido"]);
            Assert.Equal(cliente.Id, (int)enviado["IdCliente"]);
            Assert.Equal(20m, (decimal)enviado["ValorTotalPedido"]);
        }
    }
}
