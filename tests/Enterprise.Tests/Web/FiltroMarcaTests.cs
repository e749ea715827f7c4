/*
 * Asks the SOAP filter service for one company's brand options and checks both ids and names in
 * the order they come back.
 */
using System.Linq;
using BririRex.Web.Filtro;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.Web
{
    /// <summary>ServiceWebFiltro.SelectFiltroMarca over SOAP: the brand filter options from the SelectFiltro_Marca procedure.</summary>
    [Collection("Servidor")]
    public class FiltroMarcaTests
    {
        public FiltroMarcaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void DevolveAsMarcasAtivasDaEmpresaPorNome()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            // Beta is saved before Alfa, so the expected Alfa-first order can only come from
            // sorting by name, not from the order of insertion.
            var beta = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Beta "), Descricao = "b", IdEmpresa = empresa.Id });
            var alfa = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Alfa "), Descricao = "a", IdEmpresa = empresa.Id });
            // The inactive brand belongs to the same company, so only its Ativo flag keeps it out
            // of the result.
            var inativa = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Inativa "), Descricao = "i", IdEmpresa = empresa.Id });
            using (var contexto = new SydeRo.Context())
            {
                contexto.Marcas.Find(inativa.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // A brand saved for another company checks that the list holds only the requested
            // company's brands.
            Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Outra "), Descricao = "o", IdEmpresa = Cadastro.Empresa().Id });

            var retorno = Soap.Canal<IServiceWebFiltro>("ServiceWebFiltro.svc").SelectFiltroMarca(empresa.Id, usuario.Id, 0);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(new[] { alfa.Id, beta.Id }, retorno.Data.Select(m => m.Id).ToArray());
            Assert.Equal(new[] { alfa.Nome, beta.Nome }, retorno.Data.Select(m => m.Nome).ToArray());
        }
    }
}
