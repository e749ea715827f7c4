/*
 * Checks JSON report operations over HTTP against rows each test writes itself. Every test first
 * calls Usuario62, which makes sure company 62 exists and returns a fresh user and school under
 * it, then saves evaluations, visits, answers or agenda records through Cadastro. Linhas is the
 * only read path: it asks for the single day Dia, fails on an unsuccessful response and keeps just
 * the rows of that fresh user, so other rows in the shared database never reach the assertions.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceIS over JSON: the form reports (SelectRelatorioAnaliticoISPorFormulario, each with its
    /// own forms) and the advisor agenda (SelectRelatorioAgendaAdvisor), all for the company 62 the
    /// code names. The company and the forms are added until those ids are taken; each test's rows
    /// are told apart by their user.
    /// </summary>
    [Collection("Servidor")]
    public class ISTests
    {
        /// <summary>
        /// Used as both DataInicio and DataTermino, and as the base of every saved time. The
        /// assertions expect rows stamped up to 12h into this day, so the one-day query must return
        /// them.
        /// </summary>
        static readonly DateTime Dia = new DateTime(2021, 3, 10);

        /// <summary>
        /// The parameter only lets xUnit hand over the fixture of the "Servidor" collection;
        /// nothing is kept from it.
        /// </summary>
        public ISTests(ServidorFixture servidor)
        {
        }

        static JToken[] Linhas(string operacao, string usuario)
        {
            // The base address comes from the JsonBaseAddress app setting; for Dia both dates
            // become 2021-03-10.
            var endereco = System.Configuration.ConfigurationManager.AppSettings["JsonBaseAddress"] + "ServiceIS.svc/" + operacao
                + "?DataInicio=" + Dia.ToString("yyyy-MM-dd") + "&DataTermino=" + Dia.ToString("yyyy-MM-dd");
            // UTF-8 decoding keeps accented text such as "Não" and "Formulário" equal to the
            // expected strings.
            var resposta = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(endereco));
            // A failed call stops here with the server's Mensagem, before Data is read.
            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // User names come from Cadastro.Unico, so the filter keeps only this test's rows; with
            // no match the array is empty and a later Assert.Single fails.
            return resposta["Data"]["Lista"].Where(l => (string)l["Usuario"] == usuario).ToArray();
        }

        /// <summary>A new user of company 62 (the companies are added until that id is taken) and a school of its own.</summary>
        static Usuario Usuario62(out Cliente escola)
        {
            // On an empty table ISNULL turns MAX into 0; the loop adds companies until the highest
            // Id reaches 62 and adds nothing when it is already 62 or more.
            using (var contexto = new SydeRo.Context())
                contexto.Database.ExecuteSqlCommand("WHILE ISNULL((SELECT MAX(Id) FROM [dbo].[Empresa]), 0) < 62 INSERT INTO [dbo].[Empresa] (Nome, CNPJ, IdCompanhia, Ativo, DataInclusao) VALUES ('Empresa', '12345678000199', {0}, 1, GETDATE())",
                    Cadastro.Empresa().IdCompanhia);
            // Read back so the user gets the same IdCompanhia as company 62.
            var empresa = Utilidades.Ler<Empresa>(62);
            escola = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), Codigo = Cadastro.Unico("E"), IdEmpresa = 62 });
            return Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Advisor "), Login = Cadastro.Unico("login"), Senha = "senha", CPF = "12345678909", IdEmpresa = 62, IdCompanhia = empresa.IdCompanhia });
        }

        [Fact]
        public void CadaRelatorioDevolveAsRespostasDosSeusFormularios()
        {
            var usuario = Usuario62(out var escola);
            // Adds forms until the highest Id reaches 882, the largest form id in the list below.
            using (var contexto = new SydeRo.Context())
                contexto.Database.ExecuteSqlCommand("WHILE ISNULL((SELECT MAX(Id) FROM [dbo].[Formulario]), 0) < 882 INSERT INTO [dbo].[Formulario] (Nome, IdEmpresa, IdTipoFormulario, PontuacaoGame, FlagPai, Ativo, DataInclusao) VALUES (N'Formulário', 62, {0}, 0, 0, 1, GETDATE())",
                    (int)EnumTipoFormulario.Roteiro);
            // Each time has its own hour (check-in 9, done 10, check-out 11, sent 12), so a report
            // that swapped two date columns would fail the equality checks.
            var avaliacao = Cadastro.Salvar(new Avaliacao { IdExecutor = usuario.Id, IdEmpresa = 62, GUID = Guid.NewGuid().ToString(), DataEnvio = Dia.AddHours(12), DataRealizacao = Dia.AddHours(10) });
            var visita = Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = avaliacao.Id, IdCliente = escola.Id, CheckIn = Dia.AddHours(9), CheckOut = Dia.AddHours(11) });
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            // Each report is paired with the one form it is expected to read; all six answers sit
            // on the same visit.
            var relatorios = new[] { new { Operacao = "SelectRelatorioRA", Formulario = 881 }, new { Operacao = "SelectRelatorioCheckList", Formulario = 647 },
                new { Operacao = "SelectRelatorioAOR", Formulario = 882 }, new { Operacao = "SelectRelatorioCOR", Formulario = 778 },
                new { Operacao = "SelectRelatorioRDP", Formulario = 836 }, new { Operacao = "SelectRelatorioContatos", Formulario = 804 } };
            foreach (var r in relatorios)
            {
                // The question is named after the operation, so a row's Questionario shows which
                // report's question came back.
                var pergunta = Cadastro.Salvar(new Questionario { Nome = r.Operacao, IdFormulario = r.Formulario, IdPasso = passo.Id, IdTipoQuestionario = 501 });
                // The answer text includes the form id, for example "Sim 881", so each report's
                // answer is distinct.
                var resposta = Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = avaliacao.Id, IdAvaliacaoCliente = visita.Id, IdQuestionario = pergunta.Id, Resposta = "Sim " + r.Formulario, GUID = Guid.NewGuid().ToString() });
                // Only form 881's answer gets an image, linked through the answer's GUID.
                if (r.Formulario == 881)
                    Cadastro.Salvar(new AvaliacaoImagem { GUID = resposta.GUID, Imagem = "foto.jpg" });
            }

            foreach (var r in relatorios)
            {
                // Exactly one row per report, so no report may return another form's answer.
                var linha = Assert.Single(Linhas(r.Operacao, usuario.Nome));
                Assert.Equal(avaliacao.Id, (int)linha["Id"]);
                Assert.Equal(escola.Codigo, (string)linha["Codigo"]);
                Assert.Equal(escola.Nome, (string)linha["Escola"]);
                Assert.Equal(Dia.AddHours(9), (DateTime)linha["CheckIn"]);
                Assert.Equal(Dia.AddHours(11), (DateTime)linha["CheckOut"]);
                Assert.Equal(Dia.AddHours(12), (DateTime)linha["DataEnvio"]);
                Assert.Equal(Dia.AddHours(10), (DateTime)linha["DataRealizacao"]);
                // The expected form name is read from the database, not assumed.
                Assert.Equal(Utilidades.Ler<Formulario>(r.Formulario).Nome, (string)linha["Formulario"]);
                Assert.Equal(r.Operacao, (string)linha["Questionario"]);
                Assert.Equal("Sim " + r.Formulario, (string)linha["Resposta"]);
                // Only the report of form 881 is expected to return an image address built from
                // the file name; all others return null.
                Assert.Equal(r.Formulario == 881 ? "http://127.0.0.1:8080/arquivos/foto.jpg" : null, (string)linha["Imagem"]);
            }
        }

        [Fact]
        public void AgendaAdvisorDizQuaisEscolasForamVisitadas()
        {
            var usuario = Usuario62(out var visitada);
            // A second school, which gets a justification instead of a visit.
            var justificada = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), Codigo = Cadastro.Unico("E"), IdEmpresa = 62 });
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = Dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            // Both schools go into the user's portfolio and onto the same daily agenda, each with
            // OrdemVisita 1.
            foreach (var escola in new[] { visitada, justificada })
            {
                var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = escola.Id });
                Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, OrdemVisita = 1, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            }
            // Only the first school gets an evaluation and a visit.
            var avaliacao = Cadastro.Salvar(new Avaliacao { IdExecutor = usuario.Id, IdEmpresa = 62, DataEnvio = Dia, DataRealizacao = Dia.AddHours(9) });
            Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = avaliacao.Id, IdCliente = visitada.Id, CheckIn = Dia.AddHours(9), CheckOut = Dia.AddHours(10) });
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = 62 });
            // The justification ties the agenda, user and second school to a justification type of
            // company 62.
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = usuario.Id, IdCliente = justificada.Id, Justificativa = "Escola fechada", IdTipoAgendaJustificativa = tipo.Id });

            // OrderBy on a bool puts false first, so the visited school's row precedes the
            // justified one whatever order the server uses.
            var linhas = Linhas("SelectAgendaAdvisor", usuario.Nome).OrderBy(l => (string)l["Escola"] == justificada.Nome).ToArray();

            // Comparing whole sequences also rules out extra rows for this user.
            Assert.Equal(new[] { visitada.Codigo, justificada.Codigo }, linhas.Select(l => (string)l["Codigo"]));
            Assert.Equal(new[] { "Sim", "Não" }, linhas.Select(l => (string)l["Status"]));
            Assert.All(linhas, l => Assert.Equal(Dia, (DateTime)l["Data"]));
            // Check-in and check-out come only from the visit, so the justified school has nulls.
            Assert.Equal(new DateTime?[] { Dia.AddHours(9), null }, linhas.Select(l => (DateTime?)l["CheckIn"]));
            Assert.Equal(new DateTime?[] { Dia.AddHours(10), null }, linhas.Select(l => (DateTime?)l["CheckOut"]));
            Assert.Equal(new[] { null, "Escola fechada" }, linhas.Select(l => (string)l["Justificativa"]));
        }
    }
}
