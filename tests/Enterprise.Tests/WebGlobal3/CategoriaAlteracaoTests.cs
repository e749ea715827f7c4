/*
 * Alters a category over SOAP and reads it back. The name and description change, and the code
 * that the DTO leaves out keeps its stored value.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>ServiceWebGlobal.AlterarCategoria (CategoriaBusiness) read back by SelectCategoriaUpdate over SOAP.</summary>
    [Collection("Servidor")]
    public class CategoriaAlteracaoTests
    {
        public CategoriaAlteracaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ACategoriaAlteradaVoltaComOsNovosCampos()
        {
            var empresa = Cadastro.Empresa();
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "Antiga", Codigo = "C1", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            var retorno = servico.AlterarCategoria(new CategoriaCadastroDTO { Id = categoria.Id, Nome = categoria.Nome + " 2", Descricao = "Nova", IdEmpresa = empresa.Id });

            // The service's message is the assertion text, so a failure shows why.
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Categoria alterado com sucesso", retorno.Mensagem);
            var lida = Web.Dados(servico.SelectCategoriaUpdate(categoria.Id));
            Assert.Equal(categoria.Nome + " 2", lida.Nome);
            Assert.Equal("Nova", lida.Descricao);
            // The DTO sent no Codigo, yet "C1" is still stored.
            Assert.Equal("C1", lida.Codigo);
        }
    }
}
