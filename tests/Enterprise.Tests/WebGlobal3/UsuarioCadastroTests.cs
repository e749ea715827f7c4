/*
 * Covers the user cadastro over SOAP. The test builds a company structure of channel, board,
 * region, two branches, a role, a language and a manager. It inserts a user linked to all of them
 * and finds that user by name and by CPF digits. It then moves the user to the other branch and
 * sets a mobile number, checking that the remaining links stay. Finally it sets the user's
 * language and deactivates the user.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The user cadastro of ServiceWebGlobal over SOAP: InsertUsuario (ProcessoCadastroUsuario: the user and its
    /// structure, role, channel and superior links), SelectCadastroUsuario and SelectExtrairUsuarios, AlterarUsuario
    /// (ProcessoAlteracaoUsuario: the links moved), SelectUsuarioUpdate, SelecionaIdioma and AtivarDesativarUsuario.
    /// </summary>
    [Collection("Servidor")]
    public class UsuarioCadastroTests
    {
        public UsuarioCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OUsuarioIncluidoComSuaEstruturaEAlteradoMudaDeFilial()
        {
            var empresa = Cadastro.Empresa();
            var gerente = Cadastro.Usuario(empresa, "s");
            var canal = Cadastro.Salvar(new Canal { Nome = "C", Descricao = "C", IdEmpresa = empresa.Id });
            var diretoria = Cadastro.Salvar(new Diretoria { Nome = "D", Descricao = "D", IdEmpresa = empresa.Id });
            var regional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id });
            var filial = Cadastro.Salvar(new Filial { Nome = "Centro", Codigo = "F1", Descricao = "F", IdEmpresa = empresa.Id });
            var outraFilial = Cadastro.Salvar(new Filial { Nome = "Bairro", Codigo = "F2", Descricao = "F", IdEmpresa = empresa.Id });
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            // The id is taken from a GUID hash so that each run gets a new language row. For
            // example, a hash of -2,345,678 gives -345,678 after % 1,000,000, then 345,678 after
            // Abs, then 346,678 after adding 1000. The range is 1000 to 1,000,999, and the % runs
            // before Abs so Abs never sees int.MinValue.
            var idioma = Cadastro.Salvar(new Idioma { Id = 1000 + System.Math.Abs(System.Guid.NewGuid().GetHashCode() % 1000000), Descricao = "Español" });
            var nome = Cadastro.Unico("Usuário ");
            // The CPF is stored with punctuation, and the extraction later finds the user by its
            // digits alone. Endereco is an empty address object rather than null.
            var usuario = new UsuarioCadastroDTO { Nome = nome, CPF = "987.654.321-00", Login = Cadastro.Unico("login"), Senha = "s", IdEmpresa = empresa.Id, IdDiretoria = diretoria.Id, IdRegional = regional.Id, IdFilial = filial.Id, IdCargo = cargo.Id, IdCanal = canal.Id, IdSuperior = gerente.Id, Endereco = new EnderecoDTO() };
            var servico = Web.Servico;

            Assert.Equal("Usuário salvo com sucesso", servico.InsertUsuario(usuario).Mensagem);
            // The list is asked for as the manager sees it, and the row names that manager as
            // Superior.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroUsuario(empresa.Id, gerente.Id, true, nome)));
            usuario.Id = (int)linha["Id"];
            Assert.Equal("Promotor", linha["Cargo"]);
            Assert.Equal(gerente.Nome, linha["Superior"]);
            // The search text "98765432100" is the CPF without punctuation, and it still matches.
            var extraida = Assert.Single(Web.Linhas(servico.SelectExtrairUsuarios(empresa.Id, gerente.Id, true, "98765432100")));
            Assert.Equal("Centro", extraida["Filial"]);

            // Only the branch and the mobile number change. The read-back shows board, role and
            // superior unchanged, so the update moves just the branch link.
            usuario.IdFilial = outraFilial.Id;
            usuario.Celular = "11988887777";
            Assert.Equal("Usuario alterado com sucesso", servico.AlterarUsuario(usuario).Mensagem);
            var lido = Web.Dados(servico.SelectUsuarioUpdate(usuario.Id));
            Assert.Equal(outraFilial.Id, lido.IdFilial);
            Assert.Equal(diretoria.Id, lido.IdDiretoria);
            Assert.Equal(cargo.Id, lido.IdCargo);
            Assert.Equal(gerente.Id, lido.IdSuperior);
            Assert.Equal("11988887777", lido.Celular);
            // The name search is read by index because the test cares only about the first row's
            // branch after the move.
            Assert.Equal("Bairro", Web.Linhas(servico.SelectExtrairUsuarios(empresa.Id, gerente.Id, true, nome))[0]["Filial"]);

            Assert.True(servico.SelecionaIdioma(usuario.Id, idioma.Id).Sucesso);
            // SelecionaIdioma stores the chosen language id on the user row itself.
            Assert.Equal(idioma.Id, Web.Ler<WellaNix.Usuarios.Usuario>(usuario.Id).IdIdioma);
            // After deactivation the user shows once in the manager's inactive list for this fresh
            // company.
            Assert.True(servico.AtivarDesativarUsuario(usuario.Id).Sucesso);
            Assert.Single(Web.Linhas(servico.SelectCadastroUsuario(empresa.Id, gerente.Id, false, null)));
        }
    }
}
