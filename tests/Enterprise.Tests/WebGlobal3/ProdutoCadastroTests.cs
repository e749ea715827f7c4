/*
 * Covers the product list over SOAP. A product is stored with its brand, category and subcategory
 * chain and the image name "foto.png". AlterarProduto then changes it while sending an empty
 * image. The product is looked up by barcode text, and its image address is read through
 * SelectProdutoEmpresa. Finally AtivarDesativarProduto moves it out of the company list and into
 * the inactive list.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The product list of ServiceWebGlobal over SOAP: SelectCadastroProduto (active or inactive, by search
    /// text), AlterarProduto (an empty image keeps the stored one), SelectProdutoEmpresa (image address) and
    /// AtivarDesativarProduto.
    /// </summary>
    [Collection("Servidor")]
    public class ProdutoCadastroTests
    {
        public ProdutoCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OProdutoAlteradoVoltaNasListasEDesativadoSaiDelas()
        {
            var empresa = Cadastro.Empresa();
            var marca = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Marca "), Descricao = "M", IdEmpresa = empresa.Id });
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "C", IdEmpresa = empresa.Id });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), IdCategoria = categoria.Id });
            // The stored image and weight 1 are what the update must keep or replace: the image
            // stays and the weight becomes 2.5.
            var produto = Cadastro.Salvar(new Produto { Nome = Cadastro.Unico("Produto "), Descricao = "Antigo", IdEmpresa = empresa.Id, IdMarca = marca.Id, IdSubCategoria = sub.Id, IdTipoProduto = Web.Valor(), Imagem = "foto.png", Peso = 1 });
            var servico = Web.Servico;

            // Imagem is sent as an empty string. The assert on SelectProdutoEmpresa shows the
            // stored "foto.png" survives, so an empty image does not overwrite it.
            var alterado = servico.AlterarProduto(new ProdutoCadastroDTO { Id = produto.Id, Nome = produto.Nome, Descricao = "Novo", IdEmpresa = empresa.Id, IdMarca = marca.Id, IdSubCategoria = sub.Id, Codigo = "P9", CodigoBarra = "789", Peso = 2.5m, Imagem = "" });

            Assert.True(alterado.Sucesso, alterado.Mensagem);
            // The search text "789" matches only the barcode set by the update, so the single row
            // also proves the update was saved.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroProduto(empresa.Id, true, "789")));
            Assert.Equal(produto.Id, (int)linha["Id"]);
            Assert.Equal("Novo", linha["Descricao"]);
            Assert.Equal(marca.Nome, linha["Marca"]);
            Assert.Equal(sub.Nome, linha["SubCategoria"]);
            Assert.Equal(2.5m, (decimal)linha["Peso"]);
            // The image comes back as the served-files address followed by the stored name, not
            // the bare file name.
            Assert.Equal("http://127.0.0.1:8080/arquivos/foto.png", Assert.Single(Web.Linhas(servico.SelectProdutoEmpresa(empresa.Id)))["Imagem"]);

            // After deactivation the product leaves the company list but is still found in the
            // inactive cadastro list.
            Assert.True(servico.AtivarDesativarProduto(produto.Id).Sucesso);
            Assert.Empty(Web.Linhas(servico.SelectProdutoEmpresa(empresa.Id)));
            Assert.Single(Web.Linhas(servico.SelectCadastroProduto(empresa.Id, false, null)));
        }
    }
}
