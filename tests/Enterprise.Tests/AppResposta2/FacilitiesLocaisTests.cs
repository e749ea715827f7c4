/*
 * Checks which facilities locations and location forms the app gives a user. One location is
 * active and one is switched off after it is saved. The active location is linked to two forms,
 * one from the user's company and one from another company. The user id alone is enough for the
 * server to narrow the forms to the user's company.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Facilities;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>The facilities locations the app offers (SelectLocalFacilities) and their forms of the user's company (SelectLocalFacilitiesFormulario).</summary>
    [Collection("Servidor")]
    public class FacilitiesLocaisTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public FacilitiesLocaisTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsLocaisAtivosEOsFormulariosDaEmpresaDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var local = Cadastro.Salvar(new LocalFacilities { Nome = Cadastro.Unico("Banheiro ") });
            var fechado = Cadastro.Salvar(new LocalFacilities { Nome = Cadastro.Unico("Depósito ") });
            // The location is made inactive after it is saved, so the list below has to skip it by
            // its Ativo flag.
            Campo.Alterar<LocalFacilities>(fechado.Id, l => l.Ativo = false);
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Limpeza", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var deOutra = Cadastro.Salvar(new Formulario { Nome = "Limpeza", IdEmpresa = Cadastro.Empresa().Id, IdTipoFormulario = 400 });
            var vinculo = Cadastro.Salvar(new LocalFacilitiesFormulario { IdLocalFacilities = local.Id, IdFormulario = formulario.Id });
            // The same location is also linked to a form of another company. This link must not
            // reach the user.
            Cadastro.Salvar(new LocalFacilitiesFormulario { IdLocalFacilities = local.Id, IdFormulario = deOutra.Id });

            var locais = App.Lista("SelectLocalFacilities?IdUsuario=" + usuario.Id);
            // Locations carry no company, so the check is only that this test's active location is
            // among them.
            Assert.Contains(local.Nome, App.Campo(locais, "Nome"));
            Assert.DoesNotContain(fechado.Nome, App.Campo(locais, "Nome"));

            // Of the two links on the location, only the one whose form belongs to the user's
            // company is returned.
            var lido = Assert.Single(App.Lista("SelectLocalFacilitiesFormulario?IdUsuario=" + usuario.Id));
            Assert.Equal(new[] { vinculo.Id, local.Id, formulario.Id }, new[] { "Id", "IdLocalFacilities", "IdFormulario" }.Select(c => (int)lido[c]));
        }
    }
}
