/*
 * Exercises the user service over SOAP. Most tests start from an Equipe: a company, a manager, and
 * a promoter with role, branch, superior and one client. Reads are checked against those records.
 * Other tests create a bare user to check password resets and acceptance of the terms, reading the
 * database afterwards to see what was stored. Linhas turns the first table of a returned DataSet
 * into rows.
 */
using System;
using System.Data;
using System.Linq;
using BririRex.Web.Usuario;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using QualeMex.Global;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebUsuario over SOAP: the web login (SelectLoginWeb with the company's designer and the
    /// user's clients, SelectLogin), the reads of one user (SelectUsuario, SelectUsuarioDetalhado,
    /// SelectUsuarioPorCodigo, SelectUsuarioEnderecoLatLong) and of the company's users
    /// (SelectUsuarioPorEmpresa, SelectUsuarioEmpresa, SelectUsuarioChat, the cadastro lists), the
    /// password resets and the acceptance of the terms.
    /// </summary>
    [Collection("Servidor")]
    public class UsuarioTests
    {
        /// <summary>
        /// The parameter only lets xUnit hand over the "Servidor" collection fixture.
        /// </summary>
        public UsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Internal so other test classes in the assembly can call the service too; Soap.Canal is
        /// called on every read.
        /// </summary>
        internal static IServiceWebUsuario Servico => Soap.Canal<IServiceWebUsuario>("ServiceWebUsuario.svc");

        /// <summary>A company with a manager and a promoter under him (role, branch and a client of his own).</summary>
        sealed class Equipe
        {
            /// <summary>
            /// Field initializers run before the constructor body, so the company exists when the
            /// users are created.
            /// </summary>
            public Empresa Empresa = Cadastro.Empresa();
            public Usuario Chefe, Promotor;
            public Cargo Cargo;
            public Filial Filial;
            public Cliente Loja;

            public Equipe()
            {
                Chefe = Cadastro.Usuario(Empresa, "s", "C1");
                // The promoter's password "s3nha" is the one the login test uses.
                Promotor = Cadastro.Usuario(Empresa, "s3nha", "P1");
                Cargo = Cadastro.Salvar(new Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = Empresa.Id });
                Filial = Cadastro.Salvar(new Filial { Nome = "Centro", Codigo = "F1", Descricao = "F", IdEmpresa = Empresa.Id });
                Loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = Empresa.Id });
                // Role, branch and superior links all start today.
                Cadastro.Salvar(new UsuarioCargo { IdUsuario = Promotor.Id, IdCargo = Cargo.Id, DataInicio = DateTime.Today });
                Cadastro.Salvar(new UsuarioFilial { IdUsuario = Promotor.Id, IdFilial = Filial.Id, DataInicio = DateTime.Today });
                Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = Promotor.Id, IdSuperior = Chefe.Id, DataInicio = DateTime.Today });
                // The promoter's only client, so the login is expected to list exactly this one.
                Cadastro.Salvar(new UsuarioCliente { IdUsuario = Promotor.Id, IdCliente = Loja.Id });
            }
        }

        [Fact]
        public void OLoginWebTrazOUsuarioSuaEmpresaESeusClientes()
        {
            var equipe = new Equipe();
            // The design record supplies the Primary colour and Logo returned by the web login.
            Cadastro.Salvar(new DesignerEmpresa { IdEmpresa = equipe.Empresa.Id, Logo = "logo.png", Primary = "#111111", PrimaryDark = "#000000" });
            var s = Servico;

            var login = s.SelectLoginWeb(equipe.Promotor.Login, "s3nha");

            Assert.True(login.Sucesso, login.Mensagem);
            // AceiteTermos is false because no acceptance has been recorded for this user.
            Assert.Equal(new object[] { equipe.Promotor.Id, equipe.Promotor.Nome, equipe.Cargo.Id, 301, "Promotor", equipe.Empresa.Nome, "#111111", "logo.png", false },
                         new object[] { login.Data.IdUsuario, login.Data.Nome, login.Data.IdCargo, login.Data.IdTipoCargo, login.Data.Cargo, login.Data.NomeEmpresa, login.Data.Primary, login.Data.Logo, login.Data.AceiteTermos });
            Assert.Equal(new[] { equipe.Loja.Id }, login.Data.IdCliente);
            Assert.Equal(equipe.Promotor.Id, s.SelectLogin(equipe.Promotor.Login, "s3nha").Data.IdUsuario);
            // A wrong password is expected to fail with Data null, not to throw.
            var errado = s.SelectLoginWeb(equipe.Promotor.Login, "errada");
            Assert.False(errado.Sucesso);
            Assert.Null(errado.Data);
        }

        [Fact]
        public void OsDadosDoUsuarioSaoLidosPorIdECodigo()
        {
            var equipe = new Equipe();
            var estado = Cadastro.Salvar(new Estado { Nome = "São Paulo", UF = "SP" });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Campinas", IdEstado = estado.Id });
            // These coordinates are what SelectUsuarioEnderecoLatLong is expected to return.
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = "Rua Um", Numero = "5", CEP = "13000000", IdCidade = cidade.Id, Latitude = -22.9, Longitude = -47.06 });
            Cadastro.Salvar(new UsuarioEndereco { IdUsuario = equipe.Promotor.Id, IdEndereco = endereco.Id });
            var s = Servico;
            var id = equipe.Promotor.Id;

            var usuario = s.SelectUsuario(id);
            Assert.True(usuario.Sucesso, usuario.Mensagem);
            // Superior and IdSuperior come from the UsuarioHierarquia link to the manager.
            Assert.Equal(new object[] { "P1", "Promotor", equipe.Chefe.Id, equipe.Chefe.Nome }, new object[] { usuario.Data.Codigo, usuario.Data.Cargo, usuario.Data.IdSuperior, usuario.Data.Superior });
            Assert.Equal(id, s.SelectUsuarioPorCodigo(equipe.Empresa.Id, 0, "P1").Data.Id);
            // An unknown code is expected to give null Data.
            Assert.Null(s.SelectUsuarioPorCodigo(equipe.Empresa.Id, 0, "X9").Data);
            // The detailed read is a DataSet; only the first row of its first table is checked.
            var detalhe = s.SelectUsuarioDetalhado(id).Data.Tables[0].Rows[0];
            Assert.Equal(new object[] { equipe.Empresa.Nome, "Promotor", equipe.Chefe.Nome, "Centro" }, new[] { detalhe["Empresa"], detalhe["Cargo"], detalhe["Superior"], detalhe["Filial"] });
            var lido = Assert.Single(s.SelectUsuarioEnderecoLatLong(id).Data);
            Assert.Equal(new object[] { "Rua Um", "Campinas", "SP", -22.9 }, new object[] { lido.Logradouro, lido.Cidade, lido.UF, lido.Latitude });
        }

        [Fact]
        public void AsListasDeUsuariosDaEmpresa()
        {
            var equipe = new Equipe();
            var inativo = Cadastro.Usuario(equipe.Empresa, "s");
            // The user starts active, so one call makes it inactive; it must then appear only in
            // the inactive cadastro list.
            Assert.True(Servico.AtivarDesativarUsuario(inativo.Id).Sucesso);
            var e = equipe.Empresa.Id;
            var s = Servico;
            // Every list is expected in user name order, with the inactive user left out.
            var ativos = new[] { equipe.Chefe, equipe.Promotor }.OrderBy(u => u.Nome).Select(u => u.Id).ToArray();

            Assert.Equal(ativos, s.SelectUsuarioPorEmpresa(e, 0).Data.Select(u => u.Id));
            // This call returns JSON text, parsed here.
            Assert.Equal(ativos, JArray.Parse(s.SelectUsuarioEmpresa(e, 0).Data).Select(u => (int)u["Id"]));
            // For the manager, the chat list is expected to hold only his subordinate.
            var chat = Assert.Single(s.SelectUsuarioChat(e, equipe.Chefe.Id).Data);
            Assert.Equal(new object[] { equipe.Promotor.Id, "Promotor", "Centro", equipe.Chefe.Nome }, new object[] { chat.IdUsuario, chat.CargoUsuario, chat.FilialUsuario, chat.NomeSuperior });
            Assert.Equal(ativos, Linhas(s.SelectCadastroUsuario(e, 0, true, null).Data).Select(r => (int)r["Id"]));
            Assert.Equal(new[] { inativo.Id }, Linhas(s.SelectCadastroUsuario(e, 0, false, null).Data).Select(r => (int)r["Id"]));
            // Filtering by the promoter's client leaves only the promoter.
            Assert.Equal(new[] { equipe.Promotor.Id }, Linhas(s.SelectCadastroUsuarioPorCliente(e, 0, true, null, new[] { equipe.Loja.Id }).Data).Select(r => (int)r["Id"]));
            // An empty text and a client list holding only 0 are expected to give the full active
            // list.
            Assert.Equal(ativos, Linhas(s.SelectCadastroUsuarioPorCliente(e, 0, true, "", new[] { 0 }).Data).Select(r => (int)r["Id"]));
        }

        static DataRow[] Linhas(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void ASenhaVoltaAoCPFPeloPortalOuPeloCPFNoApp()
        {
            var empresa = Cadastro.Empresa();
            // A unique CPF, so the app reset below finds only this user.
            var cpf = Cadastro.Unico("");
            var usuario = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Usuário "), Login = Cadastro.Unico("login"), Senha = "antiga", CPF = cpf, IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            var s = Servico;

            // The portal reset is expected to set the password to the user's CPF.
            Assert.Equal("Senha alterada com sucesso", s.ResetarSenhaPortal(usuario.Id).Mensagem);
            Assert.Equal(cpf, Utilidades.Ler<Usuario>(usuario.Id).Senha);
            // The password is changed away from the CPF first, so the app reset has something to
            // change.
            Assert.True(s.AlterarSenhaUsuario(usuario.Id, cpf, "nova", "nova").Sucesso);
            Assert.Equal("Senha alterada com sucesso", s.ResetarSenhaApp(cpf).Mensagem);
            Assert.Equal(cpf, Utilidades.Ler<Usuario>(usuario.Id).Senha);

            // The array evaluates both calls before the loop. An unknown id and an unknown CPF are
            // both refused with the same message.
            foreach (var recusa in new[] { s.ResetarSenhaPortal(int.MaxValue), s.ResetarSenhaApp("cpf inexistente") })
            {
                Assert.False(recusa.Sucesso);
                Assert.Equal("Nenhum usuário encontrado", recusa.Mensagem);
            }
        }

        [Fact]
        public void OAceiteDosTermosEGravadoUmaVez()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var s = Servico;

            // Both calls report success, but only the first stores a row.
            foreach (var ip in new[] { "10.0.0.1", "10.0.0.2" })
                Assert.Equal("Termos aceitos com sucesso!", s.InsertAceiteTermos(new AceiteTermosDTO { IdUsuario = usuario.Id, IP = ip, ImeiPrimario = "35" }).Mensagem);

            // Single requires one stored acceptance, and it keeps the first IP.
            using (var contexto = new SydeRo.Context())
                Assert.Equal("10.0.0.1", contexto.AceiteTermos.Single(a => a.IdUsuario == usuario.Id).IP);
            // After acceptance, the web login reports AceiteTermos as true.
            Assert.True(s.SelectLoginWeb(usuario.Login, "s").Data.AceiteTermos);
        }
    }
}
