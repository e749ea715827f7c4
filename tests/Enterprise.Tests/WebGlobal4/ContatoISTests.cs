/*
 * Covers the school contacts of the SOAP service. A contact is inserted, found through the list
 * with a text filter, and then edited by Id. It is read back by id and in the export, which
 * renders booleans as text, and in the per-school list. A toggle must then drop it from the
 * school's list while the inactive listing still shows it.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The school contacts of ServiceWebGlobal over SOAP: InsertUpdateContatoIS (insert and edit), SelectContatoIS and
    /// its export, SelectContatoISPorId, SelectContatoEscolaPorCliente, SelectTipoCargoIS and AtivarDesativarContatoIS.
    /// </summary>
    [Collection("Servidor")]
    public class ContatoISTests
    {
        /// <summary>
        /// xUnit provides the shared "Servidor" collection fixture, so the SOAP server is running.
        /// Nothing is kept from it.
        /// </summary>
        public ContatoISTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OContatoDaEscolaIncluidoEAlteradoVoltaNaListaNaExtracaoENaEscola()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var escola = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Escola Sol", Codigo = "E1", IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new TipoCargoIS { Nome = Cadastro.Unico("Diretor ") });
            var servico = Web.Servico;

            Assert.Equal("Contato alterado com sucesso", servico.InsertUpdateContatoIS(new ContatoISDTO { IdCliente = escola.Id, Nome = "Ana", IdCargoIS = cargo.Id, Email = "ana@sol.example", CodigoIS = "IS1", ResponsavelPedido = true, Colecoes = 2 }).Mensagem);
            // The lowercase filter "sol" still finds "Escola Sol", and the row carries the school
            // name, the position name and the contact name.
            var linha = Assert.Single(Web.Linhas(servico.SelectContatoIS(empresa.Id, usuario.Id, true, "sol")));
            Assert.Equal(new object[] { "Escola Sol", cargo.Nome, "Ana" }, new[] { linha["Escola"], linha["CargoIS"], linha["Nome"] });
            var id = (int)linha["Id"];
            // The edit DTO leaves out ResponsavelPedido, and the read below shows it stored as
            // false. Fields not sent are written as their defaults, not kept.
            Assert.True(servico.InsertUpdateContatoIS(new ContatoISDTO { Id = id, IdCliente = escola.Id, Nome = "Ana Lima", IdCargoIS = cargo.Id, Email = "ana@sol.example", ContatoNPS = true }).Sucesso);
            var lido = Web.Dados(servico.SelectContatoISPorId(id));
            Assert.Equal(new object[] { "Ana Lima", false, true }, new object[] { lido.Nome, lido.ResponsavelPedido, lido.ContatoNPS });
            var extraido = Assert.Single(Web.Linhas(servico.SelectContatoISExtrair(empresa.Id, usuario.Id, true, null)));
            // The export shows the school code and renders the flags as "Sim"/"Não". Here false is
            // "Não" and true is "Sim".
            Assert.Equal(new object[] { "E1", "Não", "Sim" }, new[] { extraido["CodigoEscola"], extraido["ResponsavelPedido"], extraido["ContatoNPS"] });
            Assert.Equal("Ana Lima", Assert.Single(Web.Dados(servico.SelectContatoEscolaPorCliente(usuario.Id, empresa.Id, escola.Id))).Nome);
            Assert.Contains(Web.Dados(servico.SelectTipoCargoIS(empresa.Id)), t => t.Id == cargo.Id);

            // Deactivating removes the contact from the school's list. The list with the active
            // flag false still returns it.
            Assert.True(servico.AtivarDesativarContatoIS(id).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectContatoEscolaPorCliente(usuario.Id, empresa.Id, escola.Id)));
            Assert.Single(Web.Linhas(servico.SelectContatoIS(empresa.Id, usuario.Id, false, null)));
        }
    }
}
