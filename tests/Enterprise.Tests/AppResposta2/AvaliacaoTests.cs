/*
 * Sets up four visits, each of which opens an evaluation. One is a coaching visit where the tested
 * user is evaluated, one is by the user an hour later, one is by an unrelated user, and one is an
 * online survey by the user an hour earlier. The coaching visit gets a status and two answers of 8
 * and 2, one of them correct. The test then checks the list, tabs and online surveys, the coaching
 * result for the right company, and a failure when the company differs.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The user's evaluations in the app: the list with their status (SelectAvaliacao) and its tabs
    /// (SelectTabsAvaliacao), the online surveys (SelectPesquisaOnlineApp) and one evaluation's
    /// result per step and question (SelectAvaliacaoRetornoGeral); another company's evaluation has
    /// no result.
    /// </summary>
    [Collection("Servidor")]
    public class AvaliacaoTests
    {
        /// <summary>
        /// xUnit injects the shared server fixture. The constructor leaves it unused.
        /// </summary>
        public AvaliacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsAvaliacoesDoUsuarioComStatusEOResultadoPorPasso()
        {
            var v = new Visitas();
            var supervisor = v.Usuario();
            var promotor = v.Usuario();
            var loja = v.Cliente();
            // The supervisor carries out this visit, but the tested user is the one evaluated, so
            // it shows up in that user's list.
            var coaching = v.Visitar(supervisor, loja, DateTime.Today, 10, Visitas.Coaching, avaliado: promotor);
            var pesquisa = v.Visitar(promotor, loja, DateTime.Today.AddHours(1), 10);
            v.Visitar(v.Usuario(), loja, DateTime.Today, 10);
            // This visit has the online survey type and is the one SelectPesquisaOnlineApp is
            // expected to return.
            v.Visitar(promotor, loja, DateTime.Today.AddHours(-1), 10, (int)EnumTipoFuncionalidade.PesquisaOnline);
            var status = Cadastro.Salvar(new TipoStatusAvaliacao());
            Cadastro.Salvar(new AvaliacaoStatus { IdAvaliacao = coaching.IdAvaliacao, IdAvaliado = promotor.Id, IdTipoStatusAvaliacao = status.Id });
            var questionario = v.Questionario(EnumTipoFormulario.Coaching);
            // The questionnaire is switched to the text type, so each answered row reports Texto
            // as true.
            Campo.Alterar<Questionario>(questionario.Id, q => q.IdTipoQuestionario = (int)EnumTipoQuestionario.Texto);
            var certa = v.Responder(coaching, questionario, 8);
            // Only this answer is marked correct and given text. The second answer keeps a null
            // Resposta.
            Campo.Alterar<AvaliacaoClienteQuestionario>(certa.Id, r => { r.Correta = true; r.Resposta = "Boa exposição"; });
            v.Responder(coaching, questionario, 2);
            var u = "&IdUsuario=" + promotor.Id;

            var avaliacoes = App.Lista("SelectAvaliacao?IdEmpresa=" + v.Empresa.Id + u);
            // The list starts with the newest evaluation: the user's own visit at +1h comes before
            // the coaching one at 0h.
            Assert.Equal(new[] { pesquisa.IdAvaliacao, coaching.IdAvaliacao }, avaliacoes.Take(2).Select(a => (int)a["IdAvaliacao"]));
            Assert.Equal(new[] { loja.Id, Visitas.Coaching, status.Id }, new[] { "IdCliente", "IdTipoAvaliacao", "IdTipoStatusAvaliacao" }.Select(c => (int)avaliacoes[1][c]));
            // No status row was saved for the user's own visit, so its IdTipoStatusAvaliacao reads
            // 0.
            Assert.Equal(0, (int)avaliacoes[0]["IdTipoStatusAvaliacao"]);
            Assert.Equal(3, avaliacoes.Length);
            Assert.Contains(App.Lista("SelectTabsAvaliacao?IdEmpresa=" + v.Empresa.Id), t => (int)t["IdStatusAvaliacao"] == status.Id);
            Assert.Single(App.Lista("SelectPesquisaOnlineApp?IdEmpresa=" + v.Empresa.Id + u));

            var retorno = App.Dados("SelectAvaliacaoRetornoGeral?IdAvaliacao=" + coaching.IdAvaliacao + "&IdEmpresa=" + v.Empresa.Id + u);
            Assert.Equal(new[] { coaching.IdAvaliacao, 2 }, new[] { (int)retorno["IdAvaliacao"], (int)retorno["TotalRespondido"] });
            Assert.Equal("Coaching", (string)retorno["Descricao"]);
            var passo = Assert.Single(retorno["ListaAvaliacaoRetornoDetalhado"]);
            // Two answers were given, one of them correct, so Aderencia is 1 of 2 = 50. NotaTotal
            // is 8 + 2 = 10.
            Assert.Equal(new[] { 2m, 50m, 10m }, new[] { "TotalRespondido", "Aderencia", "NotaTotal" }.Select(c => (decimal)passo[c]));
            var respostas = passo["ListaAvaliacaoRetornoDetalhadoQuestionario"].ToArray();
            Assert.Equal(new[] { "Boa exposição", null }, App.Campo(respostas, "Resposta"));
            Assert.True((bool)respostas[0]["Texto"]);
            Assert.Empty(retorno["ListaZonaDesempenho"]);

            // Reading the same evaluation with a new company id is expected to come back with
            // Sucesso false.
            Assert.False((bool)App.Ler("SelectAvaliacaoRetornoGeral?IdAvaliacao=" + coaching.IdAvaliacao + "&IdEmpresa=" + Cadastro.Empresa().Id + u)["Sucesso"]);
        }
    }
}
