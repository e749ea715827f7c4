/*
 * Builds one company with a theme, three ordered phases, their questions and answers, a theme
 * image and a saved quiz result for the first phase, then reads SelectQuizInterativoApp once and
 * walks the nested JSON it returns. Grade and status per phase come from the QuizInterativo rows:
 * only phase 1 has one, so it shows grade 80 and status 1, while the next phases show statuses 2
 * and 3 with grade 0. A last call with a fresh company checks the failure reply.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Quiz;
using WellaNix.Versao;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The interactive quiz in the app (SelectQuizInterativoApp): the company's current theme with
    /// its images, the phase the user did (its grade and the points per question), the next one
    /// open with its questions and answers, the rest locked; a company without a quiz answers no success.
    /// </summary>
    [Collection("Servidor")]
    public class QuizTests
    {
        /// <summary>
        /// Asking for the fixture ties the class to the shared server of the Servidor collection;
        /// nothing of it is kept.
        /// </summary>
        public QuizTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AFaseFeitaAAbertaComPerguntasEAsBloqueadas()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var video = App.Midia(empresa.Id, usuario.Id, "video");
            var tema = Cadastro.Salvar(new Tema { Descricao = "Vendas", IdEmpresa = empresa.Id });
            Func<string, int, Fase> fase = (nome, ordem) => Cadastro.Salvar(new Fase { Nome = nome, Ordem = ordem, IdEmpresa = empresa.Id, IdTema = tema.Id, IdMidia = video.Id });
            var feita = fase("Feita", 1);
            var aberta = fase("Aberta", 2);
            fase("Bloqueada", 3);
            // IdPosicao and IdTipo are the same for every question and are never checked.
            Func<Fase, string, int, Pergunta> pergunta = (f, texto, ordem) => Cadastro.Salvar(new Pergunta { IdFase = f.Id, Descricao = texto, Ordem = ordem, IdPosicao = 3000, IdTipo = 2900 });
            var respondida = pergunta(feita, "Respondida", 1);
            var primeira = pergunta(aberta, "Primeira", 1);
            var segunda = pergunta(aberta, "Segunda", 2);
            Cadastro.Salvar(new Resposta { IdPergunta = primeira.Id, Nome = "Sim", Valor = "1", Correta = true });
            // A matched answer is returned in its own list, ListaRespostaCasada, apart from
            // ListaResposta.
            Cadastro.Salvar(new RespostaCasada { IdPergunta = primeira.Id, Nome = "Par", Valor = "A", Ordem = 1 });
            var sub = Cadastro.Salvar(new SubPergunta { IdPergunta = segunda.Id, Descricao = "Sub", Ordem = 1 });
            Cadastro.Salvar(new Resposta { IdPergunta = segunda.Id, IdSubPergunta = sub.Id, Nome = "Talvez", Valor = "2" });
            // The image is attached through the theme's navigation list in a fresh context; that
            // list may be null after Find, so it is created on demand.
            using (var contexto = new SydeRo.Context())
            {
                var imagem = new ImagemTema { UrlImagem = "fundo.png", IdTipoImagemTema = Cadastro.Salvar(new TipoImagemTema { Nome = "Fundo" }).Id, Ativo = true, DataInclusao = DateTime.Now };
                var doTema = contexto.Set<Tema>().Find(tema.Id);
                (doTema.ListaImagemTema ?? (doTema.ListaImagemTema = new System.Collections.Generic.List<ImagemTema>())).Add(imagem);
                contexto.SaveChanges();
            }
            var versao = Cadastro.Salvar(new VersaoApp { Nome = "1", Descricao = "1", Numero = 1, URL = "u", IdEmpresa = empresa.Id });
            // The result links the user to the first phase with grade 80; a version and a JSON
            // record are saved first because the quiz row refers to both.
            var quiz = Cadastro.Salvar(new QuizInterativo { IdUsuario = usuario.Id, IdFase = feita.Id, Nota = 80, DataRealizacao = DateTime.Today, IdVersaoApp = versao.Id, IdJsonRetorno = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 }).Id });
            Cadastro.Salvar(new QuizInterativoResposta { IdQuizInterativo = quiz.Id, IdFase = feita.Id, IdPergunta = respondida.Id, Pontuacao = 8, Correta = true });

            var dados = App.Dados("SelectQuizInterativoApp?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id);

            Assert.Equal(new[] { tema.Id.ToString(), "Vendas" }, new[] { (string)dados["Id"], (string)dados["Descricao"] });
            // The stored file name comes back prefixed with the server's files address.
            Assert.Equal("http://127.0.0.1:8080/arquivos/fundo.png", (string)Assert.Single(dados["ListaImagemTema"])["UrlImagem"]);
            var fases = dados["ListaFase"].ToArray();
            Assert.Equal(new[] { "Feita 1 80", "Aberta 2 0", "Bloqueada 3 0" }, fases.Select(f => f["Nome"] + " " + f["IdStatus"] + " " + (decimal)f["Nota"]));
            var extrato = Assert.Single(fases[0]["ListaExtratoDetalhado"]);
            Assert.Equal(new[] { "Respondida", "8" }, new[] { (string)extrato["Pergunta"], ((decimal)extrato["Nota"]).ToString("0") });
            var perguntas = fases[1]["ListaPergunta"].ToArray();
            // ProximaPergunta holds the next question's Id within the phase, and 0 for the last
            // one.
            Assert.Equal(new[] { "Primeira " + segunda.Id, "Segunda 0" }, perguntas.Select(p => p["Descricao"] + " " + p["ProximaPergunta"]));
            Assert.Equal("Sim", (string)Assert.Single(perguntas[0]["ListaResposta"])["Nome"]);
            Assert.Equal("Par", (string)Assert.Single(perguntas[0]["ListaRespostaCasada"])["Nome"]);
            Assert.Empty(perguntas[1]["ListaResposta"]);
            var subPergunta = Assert.Single(perguntas[1]["ListaSubPergunta"]);
            Assert.Equal("Talvez", (string)Assert.Single(subPergunta["ListaResposta"])["Nome"]);
            Assert.Empty(fases[2]["ListaPergunta"]);

            // A brand-new company has no theme, so Sucesso is false.
            Assert.False((bool)App.Ler("SelectQuizInterativoApp?IdEmpresa=" + Cadastro.Empresa().Id + "&IdUsuario=" + usuario.Id)["Sucesso"]);
        }
    }
}
