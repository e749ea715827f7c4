/*
 * Seeds a video, a theme, a phase with two questions saved out of order, an app version, and a
 * points rule whose range covers the grade. It then posts one played phase wrapped in a
 * quizInterativo field. The answer's data is a JSON string that is parsed again to read the
 * statement. A new context then checks the stored grade, the raw request kept in JsonRetorno and
 * the credited points.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Game;
using WellaNix.Quiz;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The app sends a played quiz phase through ServiceAppEnvio (ProcessoQuizInterativo): the quiz
    /// is kept with its grade, the company's points rule for quizzes credits the user's game
    /// points, and the phase's statement comes back (SelectExtratoQuizInterativoApp).
    /// </summary>
    [Collection("Servidor")]
    public class EnvioQuizTests
    {
        /// <summary>
        /// The fixture ties the class to the Servidor collection's shared instance. Nothing from it
        /// is kept.
        /// </summary>
        public EnvioQuizTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void QuizJogadoGuardaNotaPontosDoGameEDevolveOExtrato()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var video = Cadastro.Salvar(new WellaNix.Treinamento.Midia { Descricao = "video", NomeArquivo = "v.mp4", Extensao = "mp4", Tamanho = "1", IdTipoMidia = 2704, IdTipoArquivo = 2804, IdEmpresa = empresa.Id, IdUsuario = usuario.Id, Guid = Guid.NewGuid().ToString() });
            var tema = Cadastro.Salvar(new Tema { Descricao = "Vendas", IdEmpresa = empresa.Id });
            var fase = Cadastro.Salvar(new Fase { Nome = "Fase 1", Ordem = 1, IdEmpresa = empresa.Id, IdTema = tema.Id, IdMidia = video.Id });
            // The question with Ordem 2 is saved before the one with Ordem 1. The statement's
            // order therefore proves it sorts by Ordem and not by insertion.
            Cadastro.Salvar(new Pergunta { IdFase = fase.Id, Descricao = "Segunda", Ordem = 2, IdPosicao = 3000, IdTipo = 2900 });
            Cadastro.Salvar(new Pergunta { IdFase = fase.Id, Descricao = "Primeira", Ordem = 1, IdPosicao = 3000, IdTipo = 2900 });
            var versao = Cadastro.Salvar(new WellaNix.Versao.VersaoApp { Nome = "1", Descricao = "1", Numero = 1, URL = "u", IdEmpresa = empresa.Id });
            // The grade of 80 lies between the rule's minimum 0 and maximum 100, so the rule
            // applies and credits its 10 points.
            var regra = Cadastro.Salvar(new PontuacaoGame { IdEmpresa = empresa.Id, IdIndicador = (int)EnumIndicadorGame.QuizInterativo, ValorMinimo = 0, ValorMaximo = 100, Pontuacao = 10 });

            // The played phase is nested under a quizInterativo field rather than sent as the
            // top-level body.
            var resposta = App.Post("ServiceAppEnvio.svc/InsertQuizInterativo", new { quizInterativo = new { IdUsuario = usuario.Id, IdFase = fase.Id, Nota = 80m, DataRealizacao = new DateTime(2026, 3, 10, 12, 0, 0, DateTimeKind.Utc), IdVersaoApp = versao.Id } });

            // The data is itself a JSON string, so it is cast to string and parsed a second time.
            var extrato = JObject.Parse((string)App.Dados(resposta));
            Assert.Equal("Fase 1", (string)extrato["Fase"]);
            Assert.Equal(80m, (decimal)extrato["Nota"]);
            Assert.Equal(new[] { "Primeira", "Segunda" }, extrato["ListaExtratoDetalhado"].Select(p => (string)p["Pergunta"]));
            using (var contexto = new SydeRo.Context())
            {
                var quiz = contexto.QuizInterativos.Single(q => q.IdUsuario == usuario.Id);
                Assert.Equal(80m, quiz.Nota);
                // The raw request is kept as JSON and linked through IdJsonRetorno, so it must
                // contain the phase id.
                Assert.Contains("\"IdFase\":" + fase.Id, contexto.JsonRetorno.Find(quiz.IdJsonRetorno).Json);
                var pontos = contexto.PontuacaoGameUsuarios.Single(p => p.IdUsuario == usuario.Id);
                Assert.Equal(regra.Id, pontos.IdPontuacaoGame);
                Assert.Equal(10m, pontos.Pontuacao);
            }
        }
    }
}
