/*
 * Checks over SOAP the menus built from areas, features and role grants. One area holds three
 * features: a web feature granted to the user's role, a web feature not granted, and an app
 * feature that is granted. Each list must then show its own subset of them.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Areas;
using WellaNix.Cargos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The menus of ServiceWebGlobal over SOAP: SelectAreaFuncionalidadeWeb (the web areas with their features, for
    /// the user's role), SelectAreaFuncionalidade (the app's, as a flat list) and SelectFuncionalidade.
    /// </summary>
    [Collection("Servidor")]
    public class MenuTests
    {
        public MenuTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OMenuTrazAsFuncionalidadesDoCargoDoUsuarioAgrupadasPorArea()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new Cargo { Nome = "Gerente", IdTipoCargo = 302, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            var area = Cadastro.Salvar(new Area());
            var relatorio = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Relatório "), IdTipoFuncionalidade = 906 });
            var negada = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Negada "), IdTipoFuncionalidade = 906 });
            var app = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("App "), IdTipoFuncionalidade = 910 });
            // Links in the area with type 800 carry an icon and a url, while the 801 link is for
            // the app feature.
            Cadastro.Salvar(new AreaFuncionalidade { IdArea = area.Id, IdFuncionalidade = relatorio.Id, IdTipoFuncionalidade = 800, CasseIcone = "fa-chart", UrlFuncionalidade = "/relatorio" });
            // This feature has no FuncionalidadeCargo row, so the role never reaches it.
            Cadastro.Salvar(new AreaFuncionalidade { IdArea = area.Id, IdFuncionalidade = negada.Id, IdTipoFuncionalidade = 800, CasseIcone = "fa-chart" });
            Cadastro.Salvar(new AreaFuncionalidade { IdArea = area.Id, IdFuncionalidade = app.Id, IdTipoFuncionalidade = 801 });
            Cadastro.Salvar(new FuncionalidadeCargo { IdCargo = cargo.Id, IdFuncionalidade = relatorio.Id });
            Cadastro.Salvar(new FuncionalidadeCargo { IdCargo = cargo.Id, IdFuncionalidade = app.Id });
            var servico = Web.Servico;

            // The web menu has the one area, with the icon of its links, and holds only the
            // granted web feature.
            var web = Assert.Single(Web.Dados(servico.SelectAreaFuncionalidadeWeb(usuario.Id, empresa.Id)));
            Assert.Equal(area.Id, web.IdArea);
            Assert.Equal("fa-chart", web.CasseIcone);
            var funcionalidade = Assert.Single(web.ListaFuncionalidade);
            Assert.Equal(relatorio.Nome, funcionalidade.Funcionalidade);
            Assert.Equal("/relatorio", funcionalidade.UrlFuncionalidade);

            // The app list is flat and holds only the granted app feature, with its type 910.
            var doApp = Assert.Single(Web.Dados(servico.SelectAreaFuncionalidade(usuario.Id, empresa.Id)));
            Assert.Equal(app.Id, doApp.IdFuncionalidade);
            Assert.Equal(910, doApp.IdTipoFuncionalidade);
            // Asked with 800, the list holds both features linked with that type, granted or not,
            // and leaves the app feature out.
            var todas = Web.Dados(servico.SelectFuncionalidade(usuario.Id, 800)).Select(f => f.Nome).ToList();
            Assert.Contains(relatorio.Nome, todas);
            Assert.Contains(negada.Nome, todas);
            Assert.DoesNotContain(app.Nome, todas);
        }
    }
}
