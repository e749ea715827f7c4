/*
 * Tests the user's EPI stock and route operations of the web service through its SOAP client, and
 * each test saves its own company, user and client first. The stock test inserts a delivery, reads
 * it back through the user's list and toggles it off. The route tests insert weekdays for a user
 * and client, then check the returned rows and the user-client link stored in the database. They
 * also show that a repeated day is refused and that an edit replaces the days.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.EPIs;
using QualeMex.Roteiro;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// ServiceWebGlobal over SOAP: the user's EPI stock (InsertEPI, SelectUsuarioEPI, AtivarDesativarEstoqueEPI) and
    /// the user's route (InsertRoteiro, a day per weekday with its user-client link, a repeated day refused;
    /// SelectRoteiro, BuscaClienteDiaSemana and AtivarDesativarRoteiro).
    /// </summary>
    [Collection("Servidor")]
    public class EstoqueRoteiroTests
    {
        public EstoqueRoteiroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OEPIEntregueAoUsuarioVoltaNoSeuEstoqueAteSerDesativado()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Loja", IdEmpresa = empresa.Id });
            var material = Cadastro.Salvar(new WellaNix.SolicitacaoMaterials.Material { Nome = "Luva", Codigo = "L", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            Assert.Equal("EPI salva com sucesso", servico.InsertEPI(new EstoqueEPIDTO { IdMaterial = material.Id, Qtde = 3, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdUsuario = usuario.Id, IdUsuarioInclusao = usuario.Id }).Mensagem);
            var estoque = Assert.Single(Web.Dados(servico.SelectUsuarioEPI(usuario.Id)));
            // One array comparison checks material name, quantity, client name and status
            // together, so a failure shows all four values.
            Assert.Equal(new object[] { "Luva", 3, "Loja", "Disponivel" }, new object[] { estoque.Material, estoque.Qtde, estoque.Cliente, estoque.StatusEPI });
            Assert.True(servico.AtivarDesativarEstoqueEPI(estoque.Id).Sucesso);
            Assert.Empty(Web.Dados(servico.SelectUsuarioEPI(usuario.Id)));
        }

        [Fact]
        public void ORoteiroGanhaUmDiaPorDiaDaSemanaEUmDiaRepetidoNaoEIncluido()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Loja", IdEmpresa = empresa.Id });
            var servico = Web.Servico;
            // One request carries two weekday ids, and the service stores one route row for each
            // of them.
            var roteiro = new RoteiroDTO { IdCliente = cliente.Id, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdDiaSemana = new[] { 5901, 5903 } };

            Assert.Equal("Roteiro incluído com sucesso!", servico.InsertRoteiro(roteiro).Mensagem);
            var dias = Web.Linhas(servico.SelectRoteiro(usuario.Id));
            // The rows come back as weekday names in the asserted order, and each row carries the
            // client's name.
            Assert.Equal(new object[] { "Segunda", "Quarta" }, dias.Select(d => d["DiaSemana"]));
            Assert.Equal("Loja", dias[0]["Cliente"]);
            // The IdUsuarioCliente from the first row is looked up directly in the database to
            // prove that the row points at a link for this user.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(usuario.Id, contexto.Set<WellaNix.Usuarios.UsuarioCliente>().Find((int)dias[0]["IdUsuarioCliente"]).IdUsuario);
            // The same DTO is sent again with only a day that is already stored, and the insert is
            // refused with the duplicate message.
            roteiro.IdDiaSemana = new[] { 5903 };
            Assert.Equal("O Roteiro já existe e não poderá ser cadastrado novamente!", servico.InsertRoteiro(roteiro).Mensagem);

            // The first day row is toggled off by its Id. A client search with a null day list and
            // true then returns only the other day. A search with the toggled day's id and false
            // still finds a row carrying the user's name.
            Assert.True(servico.AtivarDesativarRoteiro((int)dias[0]["Id"]).Sucesso);
            Assert.Equal("Quarta", Assert.Single(Web.Linhas(servico.BuscaClienteDiaSemana(new[] { cliente.Id }, null, true)))["DiaSemana"]);
            Assert.Equal(usuario.Nome, Assert.Single(Web.Linhas(servico.BuscaClienteDiaSemana(new[] { cliente.Id }, new[] { 5901 }, false)))["Usuario"]);
        }

        [Fact]
        public void ORoteiroEditadoComDoisDiasGuardaOsDois()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Loja", IdEmpresa = empresa.Id });
            var servico = Web.Servico;
            var roteiro = new RoteiroDTO { IdCliente = cliente.Id, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdDiaSemana = new[] { 5901 } };
            Assert.True(servico.InsertRoteiro(roteiro).Sucesso);

            // Setting the Id of the single route row turns the next InsertRoteiro call into an
            // edit of that route.
            roteiro.Id = (int)Assert.Single(Web.Linhas(servico.SelectRoteiro(usuario.Id)))["Id"];
            roteiro.IdDiaSemana = new[] { 5902, 5904 };
            Assert.True(servico.InsertRoteiro(roteiro).Sucesso);

            // Only the two new day ids remain, in the asserted order, and the original day is
            // gone.
            Assert.Equal(new object[] { 5902, 5904 }, Web.Linhas(servico.SelectRoteiro(usuario.Id)).Select(d => d["IdDiaSemana"]));
        }
    }
}
