/*
 * Checks the app's two read-through calls on ServiceAppResposta. The stock test registers a
 * balance for one product code and none for a second product, then asks for both: one must succeed
 * and the other must fail with the fixed message. The titles test registers two titles for a
 * random client under the homologation base URL and expects them back in the same order.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// What the app reads from Cyvilia through ServiceAppResposta over JSON: a product's stock
    /// (SelectEstoquePedido, by the product's code) and a client's open titles
    /// (SelectTitulosClientes, from the homologation system).
    /// </summary>
    [Collection("Servidor")]
    public class CyviliaAppTests
    {
        /// <summary>
        /// The fixture only ties the class to the shared server collection; nothing is kept from
        /// it.
        /// </summary>
        public CyviliaAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OEstoqueDoProdutoVemDaCyviliaESemRegistroEErro()
        {
            var empresa = Cadastro.Empresa();
            // An eight-digit random code keeps this product's stock record apart from records
            // registered by other runs.
            string codigo = new Random().Next(10000000, 99999999).ToString();
            var produto = Registros.Produto(empresa, codigo);
            // Appending "9" gives a second product whose code has no stock record registered.
            var semRegistro = Registros.Produto(empresa, codigo + "9");
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + codigo, new { codigo, saldo = 37 });

            // The stock is asked for by product Id, with IdUsuario fixed at 1. The server must
            // resolve the Id to the product's code to find the record.
            var estoque = ApisExternas.App("ServiceAppResposta.svc/SelectEstoquePedido?IdEmpresa=" + empresa.Id + "&IdUsuario=1&IdProduto=" + produto.Id);
            var falta = ApisExternas.App("ServiceAppResposta.svc/SelectEstoquePedido?IdEmpresa=" + empresa.Id + "&IdUsuario=1&IdProduto=" + semRegistro.Id);

            Assert.True((bool)estoque["Sucesso"], (string)estoque["Mensagem"]);
            // The record's saldo of 37 comes back as Data.Estoque.
            Assert.Equal(37, (int)estoque["Data"]["Estoque"]);
            Assert.False((bool)falta["Sucesso"]);
            // A product with no record yields Sucesso false and this fixed message, not an empty
            // balance.
            Assert.Equal("Ocorreu um erro ao consultar estoque!", (string)falta["Mensagem"]);
        }

        [Fact]
        public void OsTitulosDoClienteVemDaCyvilia()
        {
            // The client is a text key, "C" followed by six digits, not a numeric Id.
            string cliente = "C" + new Random().Next(100000, 999999);
            ApisExternas.Teste("URLBaseIntegracaoCyviliaHML", "titulos/" + cliente, new[] { new { titulo = "NF 1001/1", vencimento = "2026-03-10", valor = 150.5 }, new { titulo = "NF 1001/2", vencimento = "2026-04-10", valor = 150.5 } });

            // The client key goes in the query parameter spelled IdCLiente.
            var titulos = ApisExternas.App("ServiceAppResposta.svc/SelectTitulosClientes?IdCLiente=" + cliente);

            Assert.True((bool)titulos["Sucesso"], (string)titulos["Mensagem"]);
            // Assert.Equal on the sequences also checks that the titles come back in the order
            // they were registered.
            Assert.Equal(new[] { "NF 1001/1", "NF 1001/2" }, ((JArray)titulos["Data"]).Select(t => (string)t["titulo"]));
        }
    }
}
