using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// An order from the app for the Cyvilia company (66) (ServiceAppEnvio.InsertPedido over JSON):
    /// each item's stock is asked of Cyvilia first; the items Cyvilia has make one order, the ones it
    /// lacks another one left in the portfolio (EmCarteira).
    /// </summary>
    [Collection("Servidor")]
    public class PedidoCyviliaAppTests
    {
        public PedidoCyviliaAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsItensSemEstoqueNaCyviliaVaoParaUmPedidoEmCarteira()
        {
            var empresa = Registros.EmpresaDeId(66);
            // Orders hang on the request log row 338 (PedidoBusiness.InsertEntidade).
            Registros.DeId(338, () => Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1216 }));
            var usuario = Cadastro.Usuario(empresa, "senha");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), CNPJ = "11444777000161", IdEmpresa = empresa.Id });
            string comEstoque = new Random().Next(10000000, 99999999).ToString(), semEstoque = comEstoque + "7";
            var produto = Registros.Produto(empresa, comEstoque);
            var faltando = Registros.Produto(empresa, semEstoque);
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + comEstoque, new { saldo = 100 });
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + semEstoque, new { saldo = 1 });
            string guid = Guid.NewGuid().ToString();

            var resposta = ApisExternas.App("ServiceAppEnvio.svc/InsertPedido", new
            {
                IdUsuario = usuario.Id, IdCliente = cliente.Id, IdEmpresa = 66, IdCondicaoPagamento = Registros.Condicao(empresa).Id, IdTipoStatusPedido = 4600,
                GUID = guid, CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 08:30:00",
                ListaPedidoItemRequisicao = new[]
                {
                    new { IdProduto = produto.Id, Preco = 40m, Valor = 40m, ValorComDesconto = 40m, Quantidade = 10, GUID = guid },
                    new { IdProduto = faltando.Id, Preco = 40m, Valor = 40m, ValorComDesconto = 40m, Quantidade = 5, GUID = guid },
                },
            });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var pedidos = contexto.Pedidos.Where(p => p.IdCliente == cliente.Id).ToList();
                Assert.Equal(2, pedidos.Count);
                var realizado = pedidos.Single(p => p.IdTipoStatusPedido == 4600);
                var carteira = pedidos.Single(p => p.IdTipoStatusPedido == 4608);
                Assert.Equal(produto.Id, contexto.PedidoItems.Single(i => i.IdPedido == realizado.Id).IdProduto);
                Assert.Equal(faltando.Id, contexto.PedidoItems.Single(i => i.IdPedido == carteira.Id).IdProduto);
            }
        }
    }
}
