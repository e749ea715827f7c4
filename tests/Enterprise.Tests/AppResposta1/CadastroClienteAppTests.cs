/*
 * Checks two client searches for the app: one limited to the user's wallet and one over the whole
 * company. Both are filtered by name text and given the app's position. One wallet client gets a
 * banner and a CNPJ written through the context. A second wallet client has a name that does not
 * match, and a subordinate's wallet holds another matching client. The wallet search must return
 * only the first client, with its formatted address and zero distance, while the company search
 * returns both matching names.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's client search: ServiceAppResposta.SelectCadastroCliente (the user's wallet) and
    /// SelectCadastroClienteGeral (the whole company) over JSON, ClienteBusiness, ClienteRepositorio
    /// and the SelectCadastroClienteAppTipoCliente and SelectCadastroClienteGeralApp procedures,
    /// searched by name with the distance from the app's position and the address the web cadastro keeps.
    /// </summary>
    [Collection("Servidor")]
    public class CadastroClienteAppTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public CadastroClienteAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void BuscaOsClientesDaCarteiraEDaEmpresa()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = "Super Bom", IdEmpresa = cargo.IdEmpresa });
            var daCarteira = Cadastro.Cliente(new Cliente { Nome = "Padaria Central", IdEmpresa = cargo.IdEmpresa, Latitude = -23.5, Longitude = -46.6 }, "Rua A", "10", "Centro", "Curitiba", "PR");
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCliente { IdUsuario = usuario.Id, IdCliente = daCarteira.Id });
            // Banner and CNPJ are set on the stored row through the data context after creation,
            // then saved.
            using (var contexto = new SydeRo.Context())
            {
                var cliente = contexto.Set<Cliente>().Find(daCarteira.Id);
                cliente.IdBandeira = bandeira.Id;
                cliente.CNPJ = "11222333000144";
                contexto.SaveChanges();
            }
            // Wallet client whose name lacks the search text, so both searches must leave it out.
            App.ClienteDaCarteira(usuario, "Açougue");
            // Matches the text but sits in a subordinate's wallet: absent from the wallet search,
            // present in the company search.
            var deOutro = App.ClienteDaCarteira(App.Subordinado(usuario, "Outro"), "Padaria Norte");
            // Same coordinates as the wallet client, which is why the distance read back is zero.
            var posicao = "&Latitude=-23.5&Longitude=-46.6";

            var lido = Assert.Single(App.Lista("SelectCadastroCliente?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + usuario.Id + "&CampoBusca=Padaria" + posicao));
            Assert.Equal(daCarteira.Id, (int)lido["IdCliente"]);
            Assert.Equal("Padaria Central", (string)lido["Nome"]);
            // The address is expected as street, number - district - city/state, built from the
            // five parts given to Cadastro.Cliente.
            Assert.Equal("Rua A, 10 - Centro - Curitiba/PR", (string)lido["Endereco"]);
            Assert.Equal("11222333000144", (string)lido["CNPJ"]);
            Assert.Equal("Super Bom", (string)lido["Bandeira"]);
            Assert.Equal(0m, decimal.Parse((string)lido["Distancia"]));

            var geral = App.Lista("SelectCadastroClienteGeral?IdEmpresa=" + cargo.IdEmpresa + "&CampoBusca=Padaria" + posicao);
            Assert.Equal(new[] { "Padaria Central", "Padaria Norte" }, new[] { (string)geral[0]["Nome"], (string)geral[1]["Nome"] });
            Assert.Equal(2, geral.Count);
        }
    }
}
