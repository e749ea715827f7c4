/*
 * Gives a promoter and a colleague the same role and scores both on one indicator. It then checks
 * the promoter's monthly and total points and both rankings. Points dated two months back count
 * only toward the total.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Game;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The game in the app: the user's points of the month and of all time with their split per
    /// indicator (SelectPontuacaoUsuario) and the rankings among those of the user's role and
    /// branch (SelectRankApp).
    /// </summary>
    [Collection("Servidor")]
    public class PontuacaoTests
    {
        public PontuacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsPontosDoMesEGeraisEORankingDoCargoEDaFilial()
        {
            var v = new Visitas();
            var usuario = v.Usuario(EnumTipoCargo.Promotor);
            var colega = v.Usuario();
            int cargo;
            using (var contexto = new SydeRo.Context())
                cargo = contexto.Set<UsuarioCargo>().Single(c => c.IdUsuario == usuario.Id).IdCargo;
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = colega.Id, IdCargo = cargo, DataInicio = DateTime.Today });
            var visitas = Cadastro.Salvar(new PontuacaoGame { IdEmpresa = v.Empresa.Id, Pontuacao = 5, IdIndicador = 1300 });
            Action<WellaNix.Usuarios.Usuario, decimal, DateTime> pontuar = (u, pontos, quando) => Cadastro.Salvar(new PontuacaoGameUsuario { IdUsuario = u.Id, IdPontuacaoGame = visitas.Id, Pontuacao = pontos, DataReferencia = quando });
            pontuar(usuario, 10, DateTime.Today);
            pontuar(usuario, 4, DateTime.Today.AddMonths(-2));
            // The promoter has 10 this month plus 4 two months ago, so 10 monthly and 14 overall.
            // The colleague has 30.
            pontuar(colega, 30, DateTime.Today);

            var pontos = Assert.Single(App.Lista("SelectPontuacaoUsuario?IdUsuario=" + usuario.Id));
            Assert.Equal(new[] { 10m, 14m }, new[] { (decimal)pontos["PontuacaoMensal"], (decimal)pontos["PontuacaoGeral"] });
            var indicador = Assert.Single(pontos["ListaPontuacaoUsuarioDetalhado"]);
            Assert.Equal(14m, (decimal)indicador["Pontuacao"]);

            var rank = App.Dados("SelectRankApp?IdUsuario=" + usuario.Id);
            // Both rankings use all-time points: the colleague is first with 30, and the promoter
            // is second with 14, flagged as the logged-in user.
            foreach (var lista in new[] { "ListaRankCargo", "ListaRankFilial" })
                Assert.Equal(new[] { colega.Id + " 1 30 False", usuario.Id + " 2 14 True" },
                    rank[lista].Select(r => r["IdUsuario"] + " " + r["Posicao"] + " " + (decimal)r["Pontuacao"] + " " + r["UsuarioLogado"]));
            // No regional ranking is expected for these users.
            Assert.Empty(rank["ListaRankRegional"]);
        }
    }
}
