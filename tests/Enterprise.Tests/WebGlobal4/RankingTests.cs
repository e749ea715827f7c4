/*
 * Checks the ranking service through SOAP calls. Both tests build a fresh company with Cadastro,
 * so the ranking only sees the users created here. The first test seeds points, one role and one
 * level, then reads the ranking with two different tab ids. The second test checks a user who has
 * no role.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Game;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// SelectRanking of ServiceWebGlobal over SOAP: the company's users by their points (all, or those of the asking
    /// user's role), with position and level; the user asking; the ranking tabs.
    /// </summary>
    [Collection("Servidor")]
    public class RankingTests
    {
        public RankingTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ORankingOrdenaPelosPontosEFiltraPeloCargoDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var bia = Cadastro.Usuario(empresa, "s");
            var cid = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCargo { IdUsuario = ana.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCargo { IdUsuario = cid.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            var indicador = Cadastro.Salvar(new TipoIndicadorGamefication { Nome = "Visita" }).Id;
            // Cid gets two point records, 20 and 5. The ranking sums them to 25, so the expected
            // order is bia 30, cid 25, ana 10.
            foreach (var (usuario, pontos) in new[] { (ana, 10m), (bia, 30m), (cid, 20m), (cid, 5m) })
                Cadastro.Salvar(new Pontuacao { IdUsuario = usuario.Id, Pontos = pontos, IdTipoIndicadorGamefication = indicador, IdEmpresa = empresa.Id });
            // Only cid's 25 falls inside this 20–100 level. So ListaRanking[1] (cid) is expected
            // to carry 7100, while ana at 10 reports level 0.
            Cadastro.Salvar(new NivelGame { PontuacaoMinima = 20, PontuacaoMaxima = 100, IdTipoNivel = 7100, IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            var geral = Web.Dados(servico.SelectRanking(empresa.Id, ana.Id, 6700));
            Assert.Equal(new[] { bia.Id, cid.Id, ana.Id }, geral.ListaRanking.Select(r => r.IdUsuario));
            // These are the asking user's own values. Ana is last of three with 10 points and no
            // level, and her role name comes from the UsuarioCargo saved above.
            Assert.Equal(new object[] { 3, 10m, 0, "Promotor" }, new object[] { geral.Posicao, geral.Pontos, geral.IdTipoNivel, geral.Cargo });
            Assert.Equal(7100, geral.ListaRanking[1].IdTipoNivel);
            Assert.Equal(new[] { 6700, 6701, 6702 }, geral.ListaTab.Select(t => t.Id));

            // Tab 6701 is expected to keep only users holding ana's role. Bia has no role, which
            // leaves cid (25) and ana (10), so ana moves up to position 2.
            var porCargo = Web.Dados(servico.SelectRanking(empresa.Id, ana.Id, 6701));
            Assert.Equal(new[] { cid.Id, ana.Id }, porCargo.ListaRanking.Select(r => r.IdUsuario));
            Assert.Equal(2, porCargo.Posicao);
        }

        [Fact]
        public void OUsuarioSemCargoTemORankingDoCargoVazio()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var servico = Web.Servico;

            // A user with no role gets an empty list and position 0. The reply still echoes the
            // user id and the tab id that were asked for.
            var porCargo = Web.Dados(servico.SelectRanking(empresa.Id, ana.Id, 6701));
            Assert.Empty(porCargo.ListaRanking);
            Assert.Equal(new object[] { ana.Id, 0, 6701 }, new object[] { porCargo.IdUsuario, porCargo.Posicao, porCargo.IdTipoRanking });
        }
    }
}
