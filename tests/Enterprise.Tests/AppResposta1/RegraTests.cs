/*
 * Saves two rules for a fresh company, switches one off directly in the database, and checks that
 * SelectRegra returns only the other with its fields.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The company's rules in the app: ServiceAppResposta.SelectRegra over JSON, RegraBusiness,
    /// its repository and the SelectRegra procedure; inactive rules are left out.
    /// </summary>
    [Collection("Servidor")]
    public class RegraTests
    {
        /// <summary>
        /// xUnit injects the shared server fixture. The constructor leaves it unused.
        /// </summary>
        public RegraTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsRegrasAtivasDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var regra = Cadastro.Salvar(new Regra { IdEmpresa = empresa.Id, IdTipoRegra = 2206, IdTipoProporcao = 2100, Minimo = 1, Maximo = 3, Descricao = "Visitas por semana" });
            var antiga = Cadastro.Salvar(new Regra { IdEmpresa = empresa.Id, IdTipoRegra = 2209, IdTipoProporcao = 2100, Descricao = "Antiga" });
            // Ativo is cleared through a database context after saving, so the rule exists but is
            // inactive when read.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Regra>().Find(antiga.Id).Ativo = false;
                contexto.SaveChanges();
            }

            // A fresh company is used, so only this test's rules can be returned. Assert.Single
            // shows the inactive one is left out.
            var lida = Assert.Single(App.Lista("SelectRegra?IdEmpresa=" + empresa.Id));

            Assert.Equal(regra.Id, (int)lida["Id"]);
            Assert.Equal(2206, (int)lida["IdTipoRegra"]);
            Assert.Equal(3, (int)lida["Maximo"]);
            Assert.Equal("Visitas por semana", (string)lida["Descricao"]);
        }
    }
}
