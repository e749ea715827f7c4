/*
 * Makes sure both budget types exist, then gives a manager this month's budget of 1000 and a
 * subordinate a monthly 300, a daily 50 and last month's 999. It reads the manager's budget view
 * and checks the totals left to share and each user's entries. The 999 from last month is expected
 * to stay out of every figure.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Pedidos;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Budgets in the app: ServiceAppResposta.SelectVerba over JSON, VerbaBusiness, VerbaRepositorio,
    /// SelectVerba and SelectVerbaDisponivel: this month's and today's budgets of the manager and the
    /// team per user, and what the manager still has to share per budget type (10400 bonus, 10401
    /// invoice discount).
    /// </summary>
    [Collection("Servidor")]
    public class VerbaTests
    {
        /// <summary>
        /// xUnit injects the shared server fixture. The constructor leaves it unused.
        /// </summary>
        public VerbaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsVerbasDaEquipeEOSaldoDoGestor()
        {
            using (var contexto = new SydeRo.Context())
            {
                // The two type rows are added only when missing, so reruns against the same
                // database create no duplicates. The TipoVerba names in the detail come from these
                // rows.
                foreach (var tipo in new[] { 10400, 10401 }.Where(t => contexto.Set<Valor>().Find(t) == null))
                    contexto.Set<Valor>().Add(new Valor { Id = tipo, Nome = tipo == 10400 ? "Geral" : "Produto", IdDominio = 10400, Ativo = true, DataInclusao = DateTime.Now });
                contexto.SaveChanges();
            }
            var gestor = App.UsuarioComCargo(out var cargo);
            var promotor = App.Subordinado(gestor, "Promotor");
            var hoje = DateTime.Today;
            Cadastro.Salvar(new Verba { IdUsuario = gestor.Id, IdEmpresa = cargo.IdEmpresa, Mes = hoje.Month, Ano = hoje.Year, IdTipoVerba = 10401, Valor = 1000 });
            var mensal = Cadastro.Salvar(new Verba { IdUsuario = promotor.Id, IdEmpresa = cargo.IdEmpresa, Mes = hoje.Month, Ano = hoje.Year, IdTipoVerba = 10401, Valor = 300 });
            var diaria = Cadastro.Salvar(new VerbaDiaria { IdUsuario = promotor.Id, IdEmpresa = cargo.IdEmpresa, DataReferencia = hoje, IdTipoVerba = 10400, Valor = 50 });
            // This budget from last month must not show in the totals or in the subordinate's
            // entries.
            Cadastro.Salvar(new Verba { IdUsuario = promotor.Id, IdEmpresa = cargo.IdEmpresa, Mes = hoje.AddMonths(-1).Month, Ano = hoje.AddMonths(-1).Year, IdTipoVerba = 10401, Valor = 999 });

            var dados = App.Dados("SelectVerba?IdUsuario=" + gestor.Id + "&IdEmpresa=" + cargo.IdEmpresa);

            // The manager has no bonus budget and the subordinate got a daily 50, so 0 − 50 gives
            // −50.
            Assert.Equal(-50m, (decimal)dados["VerbaTotalBonificacao"]);
            // The manager's 1000 invoice discount minus the 300 given to the subordinate gives
            // 700.
            Assert.Equal(700m, (decimal)dados["VerbaTotalDescontoNota"]);
            var lista = (JArray)dados["Lista"];
            var doGestor = lista.Single(v => (int)v["IdUsuario"] == gestor.Id);
            Assert.Equal(1000m, (decimal)doGestor["VerbaTotal"]);
            Assert.Equal(301, (int)doGestor["IdTipoCargo"]);
            var doPromotor = lista.Single(v => (int)v["IdUsuario"] == promotor.Id);
            Assert.Equal(300m, (decimal)doPromotor["VerbaTotal"]);
            var detalhe = (JArray)doPromotor["ListaVerbaDetalhe"];
            // The monthly entry comes first and carries IdVerba with IdVerbaDiaria 0. The daily
            // entry carries only IdVerbaDiaria, with 0 in IdVerba.
            Assert.Equal(new[] { mensal.Id, 0 }, detalhe.Select(d => (int)d["IdVerba"]));
            Assert.Equal(new[] { 0, diaria.Id }, detalhe.Select(d => (int)d["IdVerbaDiaria"]));
            Assert.Equal(new[] { 300m, 50m }, detalhe.Select(d => (decimal)d["Verba"]));
            Assert.Equal(new[] { "Produto", "Geral" }, detalhe.Select(d => (string)d["TipoVerba"]));
        }
    }
}
