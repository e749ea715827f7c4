/*
 * Saves a state with three cities and deactivates one through a separate context. It then calls
 * SelectEstado over SOAP and checks that the state comes back once, with only its two active
 * cities.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.Global
{
    /// <summary>ServiceWebGlobal.SelectEstado over SOAP: EstadoBusiness, EstadoRepositorio and the SelectEstado procedure.</summary>
    [Collection("Servidor")]
    public class EstadoTests
    {
        public EstadoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void CadaEstadoVemUmaVezComSuasCidadesAtivas()
        {
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "ZZ" });
            var capital = Cadastro.Salvar(new Cidade { Nome = "Capital", IdEstado = estado.Id });
            var interior = Cadastro.Salvar(new Cidade { Nome = "Interior", IdEstado = estado.Id });
            var extinta = Cadastro.Salvar(new Cidade { Nome = "Extinta", IdEstado = estado.Id });
            using (var contexto = new SydeRo.Context())
            {
                // Deactivated and saved in its own context before the call, so the service reads
                // the change from the database.
                contexto.Cidades.Find(extinta.Id).Ativo = false;
                contexto.SaveChanges();
            }

            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").SelectEstado(1);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            // Assert.Single fails if the state comes back more than once, as it would with one row
            // per city.
            var lido = Assert.Single(retorno.Data, e => e.Id == estado.Id);
            Assert.Equal("ZZ", lido.UF);
            Assert.Equal(estado.Nome, lido.Nome);
            // Ids are sorted on both sides, because the order of cities in the reply is not part
            // of the check.
            Assert.Equal(new[] { capital.Id, interior.Id }, lido.ListaCidade.Select(c => c.Id).OrderBy(i => i));
        }
    }
}
