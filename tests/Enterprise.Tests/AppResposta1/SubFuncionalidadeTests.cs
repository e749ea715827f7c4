/*
 * Creates a feature with two sub-features and links one to the user's role and the other to a
 * second role. It adds two menu entries to an area, and only one of their features is linked to
 * the role. The test then checks that each endpoint returns just the linked item.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Areas;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's menu: ServiceAppResposta.SelectAreaFuncionalidade and SelectSubFuncionalidade over
    /// JSON, AreaFuncionalidadeBusiness, its repository and their procedures; only the features and
    /// sub-features linked to the user's roles show.
    /// </summary>
    [Collection("Servidor")]
    public class SubFuncionalidadeTests
    {
        /// <summary>
        /// xUnit injects the shared server fixture. The constructor leaves it unused.
        /// </summary>
        public SubFuncionalidadeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsFuncionalidadesESubfuncionalidadesDoCargoDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var funcionalidade = Cadastro.Salvar(new Funcionalidade { Nome = "Meus resultados", IdTipoFuncionalidade = 906 });
            var linha = Cadastro.Salvar(new SubFuncionalidade { Nome = "Linha do tempo", IdTipoSubFuncionalidade = 2400, IdTipoFuncionalidade = 906, IdFuncionalidade = funcionalidade.Id });
            var outra = Cadastro.Salvar(new SubFuncionalidade { Nome = "Metas", IdTipoSubFuncionalidade = 2403, IdTipoFuncionalidade = 906, IdFuncionalidade = funcionalidade.Id });
            Cadastro.Salvar(new SubFuncionalidadeCargo { IdCargo = cargo.Id, IdSubFuncionalidade = linha.Id });
            // A second user and role are created only so the other sub-feature has an owner that
            // is not the tested user's role.
            App.UsuarioComCargo(out var outroCargo);
            // Linking this sub-feature to the other role makes it exist without belonging to the
            // tested user, so it must not show.
            Cadastro.Salvar(new SubFuncionalidadeCargo { IdCargo = outroCargo.Id, IdSubFuncionalidade = outra.Id });

            var area = Cadastro.Salvar(new Area());
            var item = Cadastro.Salvar(new AreaFuncionalidade { IdArea = area.Id, IdFuncionalidade = funcionalidade.Id, IdTipoFuncionalidade = 801, UrlFuncionalidade = "resultados" });
            // The feature-to-role link is what lets the first menu entry appear for the user.
            Cadastro.Salvar(new FuncionalidadeCargo { IdCargo = cargo.Id, IdFuncionalidade = funcionalidade.Id });
            // This menu entry points to a new feature that has no role link, so it must not
            // appear.
            Cadastro.Salvar(new AreaFuncionalidade { IdArea = area.Id, IdFuncionalidade = Cadastro.Salvar(new Funcionalidade { Nome = "Outra", IdTipoFuncionalidade = 907 }).Id, IdTipoFuncionalidade = 801 });

            // The menu is read by user and company. Only the entry whose feature is linked to the
            // user's role is expected.
            var menu = Assert.Single(App.Lista("SelectAreaFuncionalidade?IdUsuario=" + usuario.Id + "&IdEmpresa=" + cargo.IdEmpresa));
            Assert.Equal(item.Id, (int)menu["Id"]);
            Assert.Equal("Meus resultados", (string)menu["Funcionalidade"]);
            Assert.Equal("resultados", (string)menu["UrlFuncionalidade"]);

            // The sub-feature list is filtered by the user alone.
            var lida = Assert.Single(App.Lista("SelectSubFuncionalidade?IdUsuario=" + usuario.Id));
            Assert.Equal(linha.Id, (int)lida["Id"]);
            Assert.Equal("Linha do tempo", (string)lida["Nome"]);
            Assert.Equal(2400, (int)lida["IdTipoSubFuncionalidade"]);
            Assert.Equal(906, (int)lida["IdTipoFuncionalidade"]);
        }
    }
}
