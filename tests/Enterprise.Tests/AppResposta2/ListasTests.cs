/*
 * Checks lists the app loads at start, each against rows built in a fresh company or under a
 * unique name. The alert test gives alerts a mix of role and branch limits and expects only those
 * that fit the user to come back. The embedded app test links an app to the company only through a
 * role's feature. The state test looks up one new state among all states.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Alertas;
using WellaNix.Areas;
using WellaNix.Cargos;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// Lists the app loads at start: the alerts meant for the user (SelectAlerta), the embedded apps
    /// of the company's features (SelectAplicativoEmbarcado) and the states with their cities (SelectEstado).
    /// </summary>
    [Collection("Servidor")]
    public class ListasTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public ListasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsAlertasDaEmpresaParaOCargoEAFilialDoUsuario()
        {
            var v = new Visitas();
            var usuario = v.Usuario(EnumTipoCargo.Promotor);
            var outraFilial = Cadastro.Salvar(new Filial { Codigo = "F2", Nome = "Outra", Descricao = "F", IdEmpresa = v.Empresa.Id });
            // A second role in the same company, used to make an alert that the user must not
            // receive.
            var cargo = Cadastro.Salvar(new Cargo { Nome = "Outro", IdTipoCargo = (int)EnumTipoCargo.Supervisor, IdEmpresa = v.Empresa.Id });
            int meuCargo;
            using (var contexto = new SydeRo.Context())
                meuCargo = contexto.Set<WellaNix.Usuarios.UsuarioCargo>().Single(c => c.IdUsuario == usuario.Id).IdCargo;
            System.Func<string, string, Alerta> alerta = (titulo, hora) => Cadastro.Salvar(new Alerta { Titulo = titulo, Descricao = "D", Hora = hora, IdTipoAlerta = 5500, IdTipoRegraAlerta = 5400, IdEmpresa = v.Empresa.Id });
            // An alert with no role or branch limit, so it reaches every user in the company.
            var todos = alerta("Todos", "09:00");
            var doCargo = alerta("Do cargo", "08:00");
            // This alert is limited to the user's own role and the user's own branch, so it must
            // still reach the user.
            Cadastro.Salvar(new AlertaCargo { IdAlerta = doCargo.Id, IdCargo = meuCargo });
            Cadastro.Salvar(new AlertaFilial { IdAlerta = doCargo.Id, IdFilial = v.Filial.Id });
            // The alerts limited to another role or to another branch are set at 07:00. Their
            // absence therefore comes from the limits, not from their hours.
            Cadastro.Salvar(new AlertaCargo { IdAlerta = alerta("De outro cargo", "07:00").Id, IdCargo = cargo.Id });
            Cadastro.Salvar(new AlertaFilial { IdAlerta = alerta("De outra filial", "07:00").Id, IdFilial = outraFilial.Id });

            var alertas = App.Lista("SelectAlerta?IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + usuario.Id);

            // Only the two matching alerts come back. Their order matches their hours, 08:00
            // before 09:00.
            Assert.Equal(new[] { "Do cargo", "Todos" }, App.Campo(alertas, "Titulo"));
            // The unlimited alert's hour, description and type id come back as they were saved.
            Assert.Equal(new[] { "09:00", "D", "5500" }, new[] { "Hora", "Descricao", "IdTipoAlerta" }.Select(c => (string)alertas[1][c]));
        }

        [Fact]
        public void OsAplicativosDasFuncionalidadesDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var cargo = Cadastro.Salvar(new Cargo { Nome = "Promotor", IdTipoCargo = (int)EnumTipoCargo.Promotor, IdEmpresa = empresa.Id });
            var funcionalidade = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Externo "), IdTipoFuncionalidade = 940 });
            // Linking the feature to a role of the company is what ties the app below to the
            // company.
            Cadastro.Salvar(new FuncionalidadeCargo { IdCargo = cargo.Id, IdFuncionalidade = funcionalidade.Id });
            var aplicativo = Cadastro.Salvar(new AplicativoEmbarcado { NomePacote = "com.exemplo.app", Url = "http://loja/app", Icone = "app.png", IdFuncionalidade = funcionalidade.Id });
            // An app of a feature that no role of this company has, which must not be returned.
            Cadastro.Salvar(new AplicativoEmbarcado { NomePacote = "com.outro.app", IdFuncionalidade = Cadastro.Salvar(new Funcionalidade { Nome = "Outra", IdTipoFuncionalidade = 940 }).Id });

            var lido = Assert.Single(App.Lista("SelectAplicativoEmbarcado?IdEmpresa=" + empresa.Id));

            Assert.Equal(new[] { aplicativo.Id.ToString(), "com.exemplo.app", "http://loja/app", "app.png", funcionalidade.Id.ToString() },
                new[] { "Id", "NomePacote", "Url", "Icone", "IdFuncionalidade" }.Select(c => (string)lido[c]));
        }

        [Fact]
        public void OsEstadosComSuasCidadesAtivas()
        {
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "ZY" });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Capital", IdEstado = estado.Id });

            // The state list holds every state, so Single with a predicate checks that this state
            // appears exactly once.
            var lido = Assert.Single(App.Lista("SelectEstado?IdUsuario=1"), e => (int)e["Id"] == estado.Id);

            Assert.Equal(new[] { estado.Nome, "ZY" }, new[] { (string)lido["Nome"], (string)lido["UF"] });
            // The state carries its one city in ListaCidade.
            Assert.Equal(cidade.Id, (int)Assert.Single(lido["ListaCidade"])["Id"]);
        }
    }
}
