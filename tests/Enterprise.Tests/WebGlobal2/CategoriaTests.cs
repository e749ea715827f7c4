/*
 * Tests category registration over SOAP. A full category inserted through the service is found by
 * name in the database and read back through the edit query. A category without a description is
 * refused. The refusal is checked both by the message and by the absence of any row with that
 * name, so nothing is left half written.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal2
{
    /// <summary>
    /// ServiceWebGlobal.InsertCategoria (ProcessoCadastroCategoria, CategoriaBusiness in one
    /// transaction; the entity requires a description) and SelectCategoriaUpdate over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class CategoriaTests
    {
        public CategoriaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ACategoriaIncluidaVoltaNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Categoria ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertCategoria(new CategoriaCadastroDTO { IdEmpresa = empresa.Id, Nome = nome, Descricao = "Mercearia", Codigo = "CT1" });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Categoria salvo com sucesso", retorno.Mensagem);
            // The insert's result is not used for the key, so the Id is looked up by the unique
            // name.
            int id;
            using (var contexto = new SydeRo.Context())
                id = contexto.Categorias.Single(c => c.Nome == nome).Id;

            var lida = servico.SelectCategoriaUpdate(id);

            Assert.True(lida.Sucesso, lida.Mensagem);
            Assert.Equal(nome, lida.Data.Nome);
            Assert.Equal("Mercearia", lida.Data.Descricao);
            Assert.Equal("CT1", lida.Data.Codigo);
            Assert.Equal(empresa.Id, lida.Data.IdEmpresa);
        }

        [Fact]
        public void ACategoriaSemDescricaoNaoEIncluida()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Categoria ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // Descricao and Codigo are left unset, and the missing description is what makes the
            // insert fail.
            var retorno = servico.InsertCategoria(new CategoriaCadastroDTO { IdEmpresa = empresa.Id, Nome = nome });

            Assert.False(retorno.Sucesso);
            Assert.Equal("Erro ao incluir categoria", retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
                Assert.False(contexto.Categorias.Any(c => c.Nome == nome));
        }
    }
}
