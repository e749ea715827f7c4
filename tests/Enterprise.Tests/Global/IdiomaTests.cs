/*
 * Saves one language with a key of its own and checks that SelectIdioma over SOAP returns it
 * exactly once, with the same description and flag.
 */
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.Global
{
    /// <summary>ServiceWebGlobal.SelectIdioma over SOAP: BaseBusiness.GetAll over the business's repository, mapped to DTOs.</summary>
    [Collection("Servidor")]
    public class IdiomaTests
    {
        public IdiomaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ListaOsIdiomasComSeusCampos()
        {
            // Idioma keys are supplied by the caller (Context.OnModelCreating).
            var idioma = Cadastro.Salvar(new Idioma { Id = 1000 + System.Math.Abs(System.Guid.NewGuid().GetHashCode() % 1000000), Descricao = Cadastro.Unico("Idioma "), Bandeira = "br.png" });

            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").SelectIdioma(1);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var lido = Assert.Single(retorno.Data, i => i.Id == idioma.Id);
            Assert.Equal(idioma.Descricao, lido.Descricao);
            Assert.Equal("br.png", lido.Bandeira);
        }
    }
}
