/*
 * Covers the user-client links (the wallet) through the SOAP service. The test creates one link
 * and then moves it by sending the same Id with the other client. It reads the link by id, where
 * the address comes in as one composed string, and uses the cadastro and export selects with their
 * user and client filters. Last, it toggles the link inactive and checks the company-scoped
 * lookups of a client by code and by id.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Usuarios;
using WellaNix.Clientes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The client wallets of ServiceWebGlobal over SOAP: InsertUpdateUsuarioCliente (insert and move to another
    /// client), SelectUsuarioClienteCadastro with its filters and its export, SelectUsuarioClientePorId (with the
    /// client's address), AtivarDesativarUsuarioCliente; SelectClientePorCodigoIS and SelectClientePorCodigoId (the
    /// company's active client by code or id).
    /// </summary>
    [Collection("Servidor")]
    public class CarteiraClienteTests
    {
        /// <summary>
        /// xUnit supplies the shared "Servidor" collection fixture, so the SOAP server is up.
        /// Nothing from it is stored.
        /// </summary>
        public CarteiraClienteTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AClienteNaCarteiraDoUsuarioVoltaComSeuEnderecoEDesativadaSai()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // Only the second store gets an address, so the read by id after the move can show
            // that address.
            var loja = Cadastro.Salvar(new Cliente { Nome = "Loja A", Codigo = "L1", CNPJ = "1", IdEmpresa = empresa.Id });
            var outra = Cadastro.Salvar(new Cliente { Nome = "Loja B", Codigo = "L2", IdEmpresa = empresa.Id });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Campinas", IdEstado = Cadastro.Salvar(new Estado { Nome = "E", UF = "ZN" }).Id });
            Cadastro.Salvar(new ClienteEndereco { IdCliente = outra.Id, IdEndereco = Cadastro.Salvar(new Endereco { Logradouro = "Rua X", Numero = "5", Bairro = "Centro", IdCidade = cidade.Id }).Id });
            var servico = Web.Servico;

            // The DTO has no Id, so this call inserts a new link.
            Assert.Equal("Carteira cliente alterada com sucesso", servico.InsertUpdateUsuarioCliente(new UsuarioClienteCadastroDTO { IdUsuario = usuario.Id, IdCliente = loja.Id }).Mensagem);
            var linha = Assert.Single(Web.Linhas(servico.SelectUsuarioClienteCadastro(empresa.Id, new[] { usuario.Id }, null, true)));
            var id = (int)linha["Id"];
            Assert.Equal("Loja A", linha["Cliente"]);
            // With the Id of the existing link, the link is moved to the other store rather than a
            // second link being added. The empty result for the first store below confirms this.
            Assert.True(servico.InsertUpdateUsuarioCliente(new UsuarioClienteCadastroDTO { Id = id, IdUsuario = usuario.Id, IdCliente = outra.Id }).Sucesso);
            var lido = Web.Dados(servico.SelectUsuarioClientePorId(id));
            // The address is put together as "street, number - district - city/UF". Here that
            // gives "Rua X, 5 - Centro - Campinas/ZN".
            Assert.Equal(new object[] { "Loja B", usuario.Nome, "Rua X, 5 - Centro - Campinas/ZN" }, new object[] { lido.Cliente, lido.Usuario, lido.Endereco });
            Assert.Empty(Web.Linhas(servico.SelectUsuarioClienteCadastro(empresa.Id, null, new[] { loja.Id }, true)));
            // The export is filtered by client id and exposes the client's code rather than its
            // name.
            Assert.Equal("L2", Assert.Single(Web.Linhas(servico.SelectUsuarioClienteExtrair(empresa.Id, null, new[] { outra.Id }, true)))["CodigoCliente"]);

            // After the toggle the link shows up only when the active flag passed is false.
            Assert.True(servico.AtivarDesativarUsuarioCliente(id).Sucesso);
            Assert.Single(Web.Linhas(servico.SelectUsuarioClienteCadastro(empresa.Id, null, null, false)));
            Assert.Equal(outra.Id, Web.Dados(servico.SelectClientePorCodigoIS(empresa.Id, "L2")).Id);
            Assert.Equal("Loja A", Web.Dados(servico.SelectClientePorCodigoId(empresa.Id, loja.Id)).Nome);
            // A brand-new company has no client with code "L2", so the lookup is scoped to the
            // company and returns null.
            Assert.Null(Web.Dados(servico.SelectClientePorCodigoIS(Cadastro.Empresa().Id, "L2")));
        }
    }
}
