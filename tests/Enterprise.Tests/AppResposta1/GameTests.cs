/*
 * Checks the game queries for one user against a rival with more points. The user holds three
 * point records, 60 and 50 on "Check-in" and 30 on "Pedido", for a total of 140. The rival holds
 * 500, so the user ranks second. Two levels split the scale at 0–99 and 100–999, so 140 lands on
 * the second level. The detail query returns one row per record or one per indicator, depending on
 * IdTipoDetalheRanking. A user without points gets a successful answer with no data.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Game;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's game: the company's ranking with its tabs, the user's profile with campaign
    /// position and achievements, the points in detail or by indicator, and the company's levels
    /// (PontuacaoBusiness, PontuacaoRepositorio and their procedures). A user without points gets
    /// no detail.
    /// </summary>
    [Collection("Servidor")]
    public class GameTests
    {
        /// <summary>
        /// Receives the shared fixture; it goes unused.
        /// </summary>
        public GameTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazPerfilPontosENiveis()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            // The rival is created as the user's subordinate so both users sit in the same
            // company's ranking.
            var rival = App.Subordinado(usuario, "Rival");
            var bronze = Cadastro.Salvar(new NivelGame { IdEmpresa = empresa, IdTipoNivel = 7102, PontuacaoMinima = 0, PontuacaoMaxima = 99 });
            var prata = Cadastro.Salvar(new NivelGame { IdEmpresa = empresa, IdTipoNivel = 7101, PontuacaoMinima = 100, PontuacaoMaxima = 999 });
            // The campaign runs from ten days ago to ten days ahead, so today falls inside it.
            var campanha = Cadastro.Salvar(new Campanha { Nome = "Verão", IdEmpresa = empresa, DataInicio = DateTime.Today.AddDays(-10), DataTermino = DateTime.Today.AddDays(10) });
            var checkIn = Cadastro.Salvar(new TipoIndicadorGamefication { Nome = "Check-in" });
            var pedido = Cadastro.Salvar(new TipoIndicadorGamefication { Nome = "Pedido" });
            Cadastro.Salvar(new Pontuacao { IdUsuario = usuario.Id, IdEmpresa = empresa, Pontos = 60, IdTipoIndicadorGamefication = checkIn.Id });
            Cadastro.Salvar(new Pontuacao { IdUsuario = usuario.Id, IdEmpresa = empresa, Pontos = 50, IdTipoIndicadorGamefication = checkIn.Id });
            Cadastro.Salvar(new Pontuacao { IdUsuario = usuario.Id, IdEmpresa = empresa, Pontos = 30, IdTipoIndicadorGamefication = pedido.Id });
            // 500 points for the rival, more than the user's 140, which puts the rival first.
            Cadastro.Salvar(new Pontuacao { IdUsuario = rival.Id, IdEmpresa = empresa, Pontos = 500, IdTipoIndicadorGamefication = pedido.Id });
            var conquista = Cadastro.Salvar(new ConquistaGame { IdEmpresa = empresa, IdTipoConquista = 7202, Numero = 1 });
            Cadastro.Salvar(new ConquistaGameUsuario { IdConquistaGame = conquista.Id, IdUsuario = usuario.Id, IdEmpresa = empresa });
            var id = "?IdEmpresa=" + empresa + "&IdUsuario=" + usuario.Id;

            var ranking = App.Dados("SelectRanking" + id + "&IdTipoRanking=6700");
            // The user is second behind the rival, with 60 + 50 + 30 = 140 points. 140 lies within
            // 100–999, the range of the level saved with type 7101.
            Assert.Equal(2, (int)ranking["Posicao"]);
            Assert.Equal(140m, (decimal)ranking["Pontos"]);
            Assert.Equal(7101, (int)ranking["IdTipoNivel"]);
            // The ranking list is ordered by points from highest to lowest: the rival with 500,
            // then the user with 140.
            Assert.Equal(new[] { rival.Id, usuario.Id }, ((JArray)ranking["ListaRanking"]).Select(r => (int)r["IdUsuario"]));
            Assert.Equal(new[] { "Geral", "Cargo", "Filial" }, ((JArray)ranking["ListaTab"]).Select(t => (string)t["Nome"]));

            var perfil = App.Dados("SelectPerfilRanking" + id);
            Assert.Equal(usuario.Nome, (string)perfil["Usuario"]);
            Assert.Equal(cargo.Nome, (string)perfil["Cargo"]);
            Assert.Equal(2, (int)perfil["PosicaoAtual"]);
            Assert.Equal(140m, (decimal)perfil["PontosAtual"]);
            Assert.Equal(7101, (int)perfil["IdTipoNivelAtual"]);
            Assert.Equal("Verão", (string)perfil["CampanhaAtual"]);
            // The one campaign covering today is both the current campaign and the best one.
            Assert.Equal("Verão", (string)perfil["CampanhaMelhor"]);
            var lida = Assert.Single((JArray)perfil["ListaConquistaGame"]);
            Assert.Equal(7202, (int)lida["IdTipoConquista"]);
            // The achievement saved with type 7202 must come back named "Coaching".
            Assert.Equal("Coaching", (string)lida["Nome"]);

            var detalhe = App.Dados("SelectDetalheRanking" + id + "&IdTipoDetalheRanking=7300");
            Assert.Equal(140m, (decimal)detalhe["Pontos"]);
            Assert.Equal("Prata", (string)detalhe["NomeNivel"]);
            // Type 7300 lists the three point records one by one.
            Assert.Equal(3, ((JArray)detalhe["ListaDetalhe"]).Count);
            Assert.Equal(new[] { "Detalhado", "Agrupado" }, ((JArray)detalhe["ListaTab"]).Select(t => (string)t["Nome"]));
            var agrupado = (JArray)App.Dados("SelectDetalheRanking" + id + "&IdTipoDetalheRanking=7301")["ListaDetalhe"];
            // Type 7301 groups the points by indicator: 60 + 50 = 110 for "Check-in" and 30 for
            // "Pedido", in that order.
            Assert.Equal(new[] { 110m, 30m }, agrupado.Select(d => (decimal)d["Pontos"]));
            Assert.Equal(new[] { "Check-in", "Pedido" }, agrupado.Select(d => (string)d["Indicador"]));
            // App.Ler gives the whole answer, not just its list. For a new subordinate with no
            // points, Sucesso must be true and Data a JSON null, not an error.
            var semPontos = App.Ler("SelectDetalheRanking?IdEmpresa=" + empresa + "&IdUsuario=" + App.Subordinado(usuario, "Novo").Id + "&IdTipoDetalheRanking=7300");
            Assert.True((bool)semPontos["Sucesso"]);
            Assert.Equal(JTokenType.Null, semPontos["Data"].Type);

            var niveis = App.Lista("SelectNivelGame" + id);
            Assert.Equal(new[] { bronze.Id, prata.Id }, niveis.Select(n => (int)n["Id"]));
            Assert.Equal(new[] { "Bronze", "Prata" }, niveis.Select(n => (string)n["Nome"]));
            // Levels come back in creation order, named from their type, with Ordem numbered 1 and
            // 2.
            Assert.Equal(new[] { 1, 2 }, niveis.Select(n => (int)n["Ordem"]));
        }
    }
}
