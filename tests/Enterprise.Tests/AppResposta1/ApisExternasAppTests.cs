/*
 * Covers app reads whose data comes from outside HTTP APIs. The CEP test reads an address for one
 * code and an error message for an unknown code. The stock test registers answers with
 * ApisExternas.Teste under a configuration key and a path. It then checks that the single-product
 * read and the per-item order read each take stock from their own key, and that a client's titles
 * come through as registered.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.Integracao;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's reads that go to outside APIs (the stand-in of stubs/WebApis): the address of a
    /// CEP (ClienteBusiness.BuscarCEP, ViaCEP), the Cyvilia stock of a product and of each item of
    /// an order (IntegracaoBusiness, SelectPedidoPorId) and a client's open titles.
    /// </summary>
    [Collection("Servidor")]
    public class ApisExternasAppTests
    {
        public ApisExternasAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void BuscaOEnderecoDoCep()
        {
            var endereco = App.Dados("BuscaCEP?CEP=01310200");
            Assert.Equal("01310-200", (string)endereco["CEP"]);
            Assert.Equal("Avenida Paulista", (string)endereco["Logradouro"]);
            Assert.Equal("São Paulo", (string)endereco["Localidade"]);
            Assert.Equal("SP", (string)endereco["UF"]);

            // Ler is used instead of Dados because Dados would assert that Sucesso is true.
            var desconhecido = App.Ler("BuscaCEP?CEP=99999999");
            Assert.False((bool)desconhecido["Sucesso"]);
            Assert.Equal("CEP Inválido ou não encontrado!", (string)desconhecido["Mensagem"]);
        }

        [Fact]
        public void ConsultaOEstoqueDoProdutoEDosItensDoPedidoEOsTitulosDoCliente()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = new WellaNix.Global.Empresa { Id = cargo.IdEmpresa };
            var leite = Registros.Produto(empresa, Cadastro.Unico("L"));
            var cafe = Registros.Produto(empresa, Cadastro.Unico("C"));
            // Leite gets two stocks: 42 under URLBaseIntegracaoCyvilia and 40 under the HML key.
            // The single-product read must return 42 and the per-item read 40, which proves each
            // operation uses its own base address.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + leite.Codigo, new[] { new { saldo = 42 } });
            ApisExternas.Teste("URLBaseIntegracaoCyviliaHML", "estoque/" + leite.Codigo, new[] { new { saldo = 40 } });
            ApisExternas.Teste("URLBaseIntegracaoCyviliaHML", "estoque/" + cafe.Codigo, new[] { new { saldo = 7 } });
            // Both products go into one order. The checks below expect the items in this order,
            // each with QuantidadeItemPedido 2.
            var pedido = Registros.Pedido(usuario, App.ClienteDaCarteira(usuario, "Mercado"), null, leite, cafe);
            var id = "?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + usuario.Id;

            // Stock is read from Data.Estoque of an object, not from a list.
            Assert.Equal(42, (int)App.Dados("SelectEstoquePedido" + id + "&IdProduto=" + leite.Id)["Estoque"]);

            var itens = App.Lista("SelectEstoqueProdutosPedido" + id + "&IdPedido=" + pedido.Id);
            Assert.Equal(new[] { leite.Nome, cafe.Nome }, itens.Select(i => (string)i["Produto"]));
            Assert.Equal(new[] { 40, 7 }, itens.Select(i => (int)i["Estoque"]));
            Assert.Equal(new[] { 2, 2 }, itens.Select(i => (int)i["QuantidadeItemPedido"]));

            var codigoCliente = Cadastro.Unico("CLI");
            ApisExternas.Teste("URLBaseIntegracaoCyviliaHML", "titulos/" + codigoCliente, new[] { new { documento = "NF-10", valor = 150.5 } });
            // The query key is written IdCLiente. Here Data is itself a JArray rather than an
            // object with Lista, and its items keep the lowercase names registered above.
            var titulo = (JObject)Assert.Single((JArray)App.Dados("SelectTitulosClientes?IdCLiente=" + codigoCliente));
            Assert.Equal("NF-10", (string)titulo["documento"]);
            // The 150.5 registered as a double has an exact decimal form, so reading it back as
            // decimal compares equal.
            Assert.Equal(150.5m, (decimal)titulo["valor"]);
        }
    }
}
