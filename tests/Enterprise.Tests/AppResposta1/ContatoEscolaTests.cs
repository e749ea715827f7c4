/*
 * Builds the user's wallet with one school contact and a subordinate's wallet with another, then
 * asks the app service for the user's school contacts. Only the contact in the user's own wallet
 * comes back, and the subordinate's is left out.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// School contacts in the app: ServiceAppResposta.SelectContatoEscola over JSON, ContatoBusiness,
    /// ContatoRepositorio and the SelectContatoEscola procedure: the contacts of the clients in
    /// the user's wallet only.
    /// </summary>
    [Collection("Servidor")]
    public class ContatoEscolaTests
    {
        public ContatoEscolaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsContatosDasEscolasDaCarteira()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var escola = App.ClienteDaCarteira(usuario, "Colégio Alfa");
            var contato = Cadastro.Salvar(new ContatoIS { IdCliente = escola.Id, Escola = "Colégio Alfa", Nome = "Diretora Lia", Email = "lia@alfa.br" });
            var fora = App.ClienteDaCarteira(App.Subordinado(usuario, "Outro"), "Colégio Beta");
            Cadastro.Salvar(new ContatoIS { IdCliente = fora.Id, Escola = "Colégio Beta", Nome = "Diretor Rui" });

            // Assert.Single fails if the subordinate's contact, or any other, is also listed.
            var lido = Assert.Single(App.Lista("SelectContatoEscola?IdUsuario=" + usuario.Id + "&IdEmpresa=" + cargo.IdEmpresa));

            Assert.Equal(contato.Id, (int)lido["Id"]);
            Assert.Equal(escola.Id, (int)lido["IdCliente"]);
            Assert.Equal("Diretora Lia", (string)lido["Nome"]);
        }
    }
}
