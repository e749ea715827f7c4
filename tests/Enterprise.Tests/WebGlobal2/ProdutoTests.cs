/*
 * Tests product registration over SOAP. NovoProduto builds a new company with a brand, a category
 * and a subcategory of it, so every key the product needs exists and belongs to that company. The
 * first test inserts a product and compares every field from the edit query with what was sent.
 * The second sends the same name twice and shows the service keeps only the first product. Ler
 * returns every product with a given name in a company as an array, so a test can count them.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal2
{
    /// <summary>
    /// ServiceWebGlobal.InsertProduto (ProcessoCadastroProduto, ProdutoBusiness with its check of a
    /// repeated name in the company) and SelectProdutoUpdate over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class ProdutoTests
    {
        public ProdutoTests(ServidorFixture servidor)
        {
        }

        static ProdutoCadastroDTO NovoProduto(string nome)
        {
            var empresa = Cadastro.Empresa();
            var marca = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Marca "), Descricao = "Marca", IdEmpresa = empresa.Id });
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "Categoria", IdEmpresa = empresa.Id });
            var subCategoria = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = categoria.Id });
            int idTipo;
            using (var contexto = new SydeRo.Context())
                idTipo = contexto.Set<WellaNix.Global.Valor>().OrderBy(v => v.Id).First().Id;
            return new ProdutoCadastroDTO
            {
                IdEmpresa = empresa.Id, Nome = nome, Descricao = "Refrigerante 2L", Codigo = "P01", CodigoBarra = "7890000000001",
                Peso = 2.1m, IdMarca = marca.Id, IdSubCategoria = subCategoria.Id, IdTipoProduto = idTipo
            };
        }

        static Produto[] Ler(int idEmpresa, string nome)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Produto.Where(p => p.IdEmpresa == idEmpresa && p.Nome == nome).ToArray();
        }

        [Fact]
        public void OProdutoIncluidoVoltaNaTelaDeEdicao()
        {
            var produto = NovoProduto(Cadastro.Unico("Produto "));
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertProduto(produto);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Produto salvo com sucesso", retorno.Mensagem);
            var gravado = Assert.Single(Ler(produto.IdEmpresa, produto.Nome));
            Assert.True(gravado.Ativo);

            var lido = servico.SelectProdutoUpdate(gravado.Id);

            Assert.True(lido.Sucesso, lido.Mensagem);
            Assert.Equal(gravado.Id, lido.Data.Id);
            Assert.Equal(produto.Nome, lido.Data.Nome);
            Assert.Equal("Refrigerante 2L", lido.Data.Descricao);
            Assert.Equal("P01", lido.Data.Codigo);
            Assert.Equal("7890000000001", lido.Data.CodigoBarra);
            // Peso is a decimal, so 2.1 must come back exactly as sent.
            Assert.Equal(2.1m, lido.Data.Peso);
            Assert.Equal(produto.IdMarca, lido.Data.IdMarca);
            Assert.Equal(produto.IdSubCategoria, lido.Data.IdSubCategoria);
            Assert.Equal(produto.IdTipoProduto, lido.Data.IdTipoProduto);
        }

        [Fact]
        public void ONomeRepetidoNaEmpresaNaoGravaOutroProduto()
        {
            var produto = NovoProduto(Cadastro.Unico("Produto "));
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");
            Assert.True(servico.InsertProduto(produto).Sucesso);
            // Only the code changes, so the name is the one thing the two calls share.
            produto.Codigo = "P02";

            var retorno = servico.InsertProduto(produto);

            // The repeated name is not reported as a failure. The call succeeds, yet Single and
            // the P01 code show the first product is the only one kept.
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var gravado = Assert.Single(Ler(produto.IdEmpresa, produto.Nome));
            Assert.Equal("P01", gravado.Codigo);
        }
    }
}
