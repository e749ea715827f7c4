/*
 * Checks the sports app's account flows end to end. Each test builds its own company with students
 * and guardians, calls the JSON operations and then reads the rows back to see what was stored.
 * Because every test starts from a fresh company, the lists and counts hold only the rows that
 * test made. Aluno and Responsavel are public so other test classes can build students and
 * guardians the same way. Login wraps the login query so a test passes only a login and a
 * password.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The sports app's access and profile over JSON (ServiceAppSports): the login of a student or a
    /// guardian (SelectLoginAppInter, SelectAlunosPorResponsavel, SelectTermosSports), the terms'
    /// acceptance, the profile read and edit, the password change and reset and the profile photo.
    /// </summary>
    [Collection("Servidor")]
    public class SportsPerfilTests
    {
        /// <summary>
        /// The fixture is received and not kept; the tests make every call through the static App
        /// and Cadastro helpers.
        /// </summary>
        public SportsPerfilTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Saves a student of the given company with a unique login from Cadastro.Unico,
        /// EnumTipoAluno.Mensalista and the photo name a.png, which the login test expects after
        /// the image URL prefix; the password defaults to s.
        /// </summary>
        public static Aluno Aluno(Empresa empresa, string nome, string senha = "s")
        {
            return Cadastro.Salvar(new Aluno { Nome = nome, Login = Cadastro.Unico("aluno"), Senha = senha, Foto = "a.png", IdEmpresa = empresa.Id, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
        }

        /// <summary>
        /// Gives the guardian a new Parentesco of the same company, password r and a fixed CPF,
        /// then links each given student with one ResponsavelAluno row; with no students passed the
        /// guardian has none.
        /// </summary>
        public static Responsavel Responsavel(Empresa empresa, params Aluno[] alunos)
        {
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = "Mãe", IdEmpresa = empresa.Id });
            var responsavel = Cadastro.Salvar(new Responsavel { Nome = "Rosa", Login = Cadastro.Unico("resp"), Senha = "r", IdEmpresa = empresa.Id, IdSexo = (int)EnumTipoSexo.Feminino, IdParentesco = parentesco.Id, CPF = "11122233344" });
            foreach (var aluno in alunos)
                Cadastro.Salvar(new ResponsavelAluno { IdResponsavel = responsavel.Id, IdAluno = aluno.Id });
            return responsavel;
        }

        /// <summary>
        /// Returns the whole reply, not just its data, so a refused login can be checked for
        /// Sucesso and Data.
        /// </summary>
        static Newtonsoft.Json.Linq.JObject Login(string login, string senha)
        {
            return App.Get("ServiceAppSports.svc/SelectLoginApp?login=" + login + "&senha=" + senha);
        }

        [Fact]
        public void LoginDoAlunoEDoResponsavelComSeusAlunosETermosDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var bia = Aluno(empresa, "Bia");
            var ana = Aluno(empresa, "Ana");
            // caio is saved and then made inactive; no one links him, so the guardian's list below
            // holds only bia and ana.
            App.Mudar(Aluno(empresa, "Caio"), a => a.Ativo = false);
            var responsavel = Responsavel(empresa, bia, ana);
            var termos = Cadastro.Salvar(new Termos { TermosUsoApp = "Uso", PoliticaPrivacidadeApp = "Privacidade", IdEmpresa = empresa.Id });
            // The acceptance row names only the guardian, which is why the guardian's AceiteTermos
            // is true below and the student's stays false.
            Cadastro.Salvar(new AceiteTermosSports { IdResponsavel = responsavel.Id, IP = "1" });

            var aluno = App.Dados(Login(bia.Login, "s"));
            var pai = App.Dados(Login(responsavel.Login, "r"));

            Assert.Equal(bia.Id, (int)aluno["Id"]);
            Assert.False((bool)aluno["Responsavel"]);
            Assert.False((bool)aluno["AceiteTermos"]);
            Assert.Empty(aluno["ListaAluno"]);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemAluno"] + "a.png", (string)aluno["Foto"]);
            Assert.Equal("Uso", (string)aluno["Termos"]["TermosUsoApp"]);
            Assert.Equal(termos.Id, (int)aluno["Termos"]["Id"]);
            Assert.Equal(responsavel.Id, (int)pai["Id"]);
            Assert.True((bool)pai["Responsavel"]);
            Assert.True((bool)pai["AceiteTermos"]);
            Assert.True((bool)pai["AlunoResponsavel"]);
            // The linked students come back sorted by name, Ana before Bia, though bia was linked
            // first.
            Assert.Equal(new[] { "Ana", "Bia" }, pai["ListaAluno"].Select(a => (string)a["Nome"]));
            Assert.Equal(empresa.Id, (int)pai["IdEmpresa"]);

            // A wrong password gives Sucesso false and no Data.
            var errada = Login(bia.Login, "x");
            Assert.False((bool)errada["Sucesso"]);
            Assert.Null((string)errada["Data"]);
        }

        [Fact]
        public void AceiteDosTermosEGravadoUmaVezPorAluno()
        {
            var aluno = Aluno(Cadastro.Empresa(), "Davi");

            var resposta = App.Post("ServiceAppSports.svc/InsertAceiteTermosSports", new { IdAluno = aluno.Id, IP = "10.0.0.1", ImeiPrimario = "1" });
            // A second acceptance for the same student with another IP; the Single query below
            // would throw if it had added a row, and the stored IP shows the first one is kept.
            App.Post("ServiceAppSports.svc/InsertAceiteTermosSports", new { IdAluno = aluno.Id, IP = "10.0.0.2" });

            Assert.Equal("Termos aceitos com sucesso!", (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
                Assert.Equal("10.0.0.1", contexto.AceiteTermosSports.Single(a => a.IdAluno == aluno.Id).IP);
        }

        [Fact]
        public void PerfilDoAlunoEDoResponsavelELidoEEditado()
        {
            var empresa = Cadastro.Empresa();
            var aluno = App.Mudar(Aluno(empresa, "Eva"), a => { a.Email = "eva@x"; a.Idolo = "Pelé"; });
            var responsavel = Responsavel(empresa, aluno);

            var perfilAluno = App.Dados(App.Get("ServiceAppSports.svc/SelectPerfilAlunoResponsavel?Id=" + aluno.Id + "&Aluno=true"));
            var perfilResponsavel = App.Dados(App.Get("ServiceAppSports.svc/SelectPerfilAlunoResponsavel?Id=" + responsavel.Id + "&Aluno=false"));
            // CPF is sent with dots and dash, and Email is left out of this edit.
            var edicao = App.Post("ServiceAppSports.svc/UpdatePerfilAlunoResponsavel", new { Id = aluno.Id, Aluno = true, CPF = "123.456.789-09", Telefone = "1333", Idolo = "Marta" });
            var edicaoResponsavel = App.Post("ServiceAppSports.svc/UpdatePerfilAlunoResponsavel", new { Id = responsavel.Id, Aluno = false, Email = "rosa@x" });

            Assert.Equal("eva@x", (string)perfilAluno["Email"]);
            Assert.Equal("Pelé", (string)perfilAluno["Idolo"]);
            Assert.True((bool)perfilAluno["Aluno"]);
            Assert.Equal("11122233344", (string)perfilResponsavel["CPF"]);
            Assert.Equal(responsavel.IdParentesco, (int)perfilResponsavel["IdParentesco"]);
            Assert.False((bool)perfilResponsavel["Aluno"]);
            Assert.True((bool)edicao["Sucesso"], (string)edicao["Mensagem"]);
            Assert.Equal("Dados atualizados com sucesso!", (string)edicaoResponsavel["Mensagem"]);
            var lido = App.Ler<Aluno>(aluno.Id);
            // The stored CPF keeps digits only: 123.456.789-09 becomes 12345678909.
            Assert.Equal("12345678909", lido.CPF);
            Assert.Equal("Marta", lido.Idolo);
            // Email keeps its earlier value, so a field left out of the edit is not cleared.
            Assert.Equal("eva@x", lido.Email);
            Assert.Equal("rosa@x", App.Ler<Responsavel>(responsavel.Id).Email);
            // Id 0 matches no student, so the read gives Sucesso false.
            Assert.False((bool)App.Get("ServiceAppSports.svc/SelectPerfilAlunoResponsavel?Id=0&Aluno=true")["Sucesso"]);
        }

        [Fact]
        public void SenhaDoAlunoEDoResponsavelETrocadaEResetada()
        {
            var empresa = Cadastro.Empresa();
            var aluno = Aluno(empresa, "Gil", "velha");
            var responsavel = Responsavel(empresa, aluno);

            var troca = App.Post("ServiceAppSports.svc/AlterarSenhaAluno", new { IdAluno = aluno.Id, SenhaAntiga = "velha", SenhaNova = "nova", SenhaConfirmacao = "nova" });
            var errada = App.Post("ServiceAppSports.svc/AlterarSenhaResponsavel", new { IdResponsavel = responsavel.Id, SenhaAntiga = "x", SenhaNova = "n", SenhaConfirmacao = "n" });
            // This call sends the right old password r, so it has to run before the change below
            // for its refusal to come only from the mismatched confirmation.
            var diferente = App.Post("ServiceAppSports.svc/AlterarSenhaResponsavel", new { IdResponsavel = responsavel.Id, SenhaAntiga = "r", SenhaNova = "n", SenhaConfirmacao = "m" });
            var trocaResponsavel = App.Post("ServiceAppSports.svc/AlterarSenhaResponsavel", new { IdResponsavel = responsavel.Id, SenhaAntiga = "r", SenhaNova = "n", SenhaConfirmacao = "n" });

            Assert.True((bool)troca["Sucesso"], (string)troca["Mensagem"]);
            // The new password is read back exactly as it was sent.
            Assert.Equal("nova", App.Ler<Aluno>(aluno.Id).Senha);
            App.Recusa(errada, "A senha antiga está incorreta!");
            App.Recusa(diferente, "As senhas digitadas não são iguais!");
            Assert.True((bool)trocaResponsavel["Sucesso"], (string)trocaResponsavel["Mensagem"]);
            Assert.Equal("n", App.Ler<Responsavel>(responsavel.Id).Senha);

            // A reset looks the login up within the given company, with Aluno choosing between
            // student and guardian.
            var reset = App.Post("ServiceAppSports.svc/ResetarSenha", new { IdEmpresa = empresa.Id, Login = aluno.Login, Aluno = true });
            var resetResponsavel = App.Post("ServiceAppSports.svc/ResetarSenha", new { IdEmpresa = empresa.Id, Login = responsavel.Login, Aluno = false });
            var ninguem = App.Post("ServiceAppSports.svc/ResetarSenha", new { IdEmpresa = empresa.Id, Login = "ninguem", Aluno = true });

            Assert.True((bool)reset["Sucesso"], (string)reset["Mensagem"]);
            // After a reset the password equals the person's own login.
            Assert.Equal(aluno.Login, App.Ler<Aluno>(aluno.Id).Senha);
            Assert.True((bool)resetResponsavel["Sucesso"], (string)resetResponsavel["Mensagem"]);
            Assert.Equal(responsavel.Login, App.Ler<Responsavel>(responsavel.Id).Senha);
            // An unknown login within the company is refused with this message.
            App.Recusa(ninguem, "Nenhum aluno encontrado");
        }

        [Fact]
        public void FotoDoPerfilEGravadaNaPastaEOEnderecoVolta()
        {
            var empresa = Cadastro.Empresa();
            var aluno = Aluno(empresa, "Hugo");
            var responsavel = Responsavel(empresa, aluno);

            // The same App.Png image goes up as base64 for both the student and the guardian.
            var foto = App.Dados(App.Post("ServiceAppSports.svc/UpdateImagemPerfilAluno", new { IdAluno = aluno.Id, ImagemBase64 = App.Png }));
            var fotoResponsavel = App.Dados(App.Post("ServiceAppSports.svc/UpdateImagemPerfilResponsavel", new { IdResponsavel = responsavel.Id, ImagemBase64 = App.Png }));

            var arquivo = App.Ler<Aluno>(aluno.Id).Foto;
            // The reply is the UrlSelectImagemAluno prefix plus the saved file name, and the file
            // itself lands under the UrlInsertImagemAluno folder.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemAluno"] + arquivo, (string)foto);
            Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagemAluno"] + arquivo));
            Assert.EndsWith(App.Ler<Responsavel>(responsavel.Id).Foto, (string)fotoResponsavel);
            // The string nada is refused, and the student's Foto keeps the name saved before.
            Assert.False((bool)App.Post("ServiceAppSports.svc/UpdateImagemPerfilAluno", new { IdAluno = aluno.Id, ImagemBase64 = "nada" })["Sucesso"]);
            Assert.Equal(arquivo, App.Ler<Aluno>(aluno.Id).Foto);
        }
    }
}
