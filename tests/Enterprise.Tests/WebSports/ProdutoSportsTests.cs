/*
 * Exercises product categories and products, each test on a fresh company. One test shows that an
 * edit renames a category in place. The main test mixes a school product saved through the service
 * with a product saved directly with no school, so the by-school lists can tell the two apart. The
 * last test checks that a repeated name fails rather than being reported as saved.
 */
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The products a school sells and their categories over SOAP: a category and a product are
    /// saved once per name; the lists by filter, by school and by company, the export and the form
    /// read the product back; the toggle takes it out of the active lists.
    /// </summary>
    [Collection("Servidor")]
    public class ProdutoSportsTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection.
        /// </summary>
        public ProdutoSportsTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ACategoriaEditadaMudaDeNomeSemCriarOutra()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();

            var idCategoria = Web.Id(s.InsertUpdateCategoriaProdutoSports(new CategoriaProdutoSportsDTO { Nome = "Bolas", IdEmpresa = empresa.Id }));
            // Sending the id makes this an update: the name changes and the list still holds one
            // category.
            Assert.True(s.InsertUpdateCategoriaProdutoSports(new CategoriaProdutoSportsDTO { Id = idCategoria, Nome = "Bolas e Redes", IdEmpresa = empresa.Id }).Sucesso);

            var categoria = Assert.Single(s.SelectCategoriaProdutoSports(0, empresa.Id).Data);
            Assert.Equal(new object[] { idCategoria, "Bolas e Redes" }, new object[] { categoria.Id, categoria.Nome });
        }

        [Fact]
        public void OProdutoDaEscolaESalvoListadoExportadoEDesativado()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);

            var idCategoria = Web.Id(s.InsertUpdateCategoriaProdutoSports(new CategoriaProdutoSportsDTO { Nome = "Uniformes", IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateCategoriaProdutoSports(new CategoriaProdutoSportsDTO { Nome = "Uniformes", IdEmpresa = empresa.Id }).Mensagem);
            Assert.Equal(idCategoria, Assert.Single(s.SelectCategoriaProdutoSports(0, empresa.Id).Data).Id);

            var produto = new ProdutoSportsDTO { Nome = "Camisa", Valor = 79.90m, EstoqueMinimo = 5, EstoqueMaximo = 50, ProdutoFisico = true, IdCategoriaProdutoSports = idCategoria, IdCliente = escola.Id, IdEmpresa = empresa.Id };
            // The returned id is kept on the same DTO, so saving it again updates the price
            // instead of adding a row.
            produto.Id = Web.Id(s.InsertUpdateProdutoSports(produto));
            // A second Camisa for the same school and category is a duplicate even with no price
            // or stock set.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateProdutoSports(new ProdutoSportsDTO { Nome = "Camisa", IdCategoriaProdutoSports = idCategoria, IdCliente = escola.Id, IdEmpresa = empresa.Id }).Mensagem);
            produto.Valor = 89.90m;
            Assert.True(s.InsertUpdateProdutoSports(produto).Sucesso);
            // Anuidade has no IdCliente; the by-school lists below return it for any school.
            var geral = Cadastro.Salvar(new ProdutoSports { Nome = "Anuidade", Valor = 300m, Taxa = true, IdCategoriaProdutoSports = idCategoria, IdEmpresa = empresa.Id });

            // Only Camisa matches the name text Cam under these school and category filters. Its
            // price is the updated 89.90.
            var lido = Assert.Single(s.SelectProdutoSports(0, empresa.Id, "Cam", new[] { 1 }, new[] { escola.Id }, new[] { idCategoria }).Data);
            Assert.Equal(new object[] { 89.90m, "Uniformes", escola.Nome, true }, new object[] { lido.Valor, lido.CategoriaProdutoSports, lido.Cliente, lido.ProdutoFisico });
            // The school's own product and the product with no school both come back, in name
            // order.
            Assert.Equal(new[] { "Anuidade", "Camisa" }, s.SelectProdutoSportsPorIdCliente(0, empresa.Id, new[] { escola.Id }).Data.Select(p => p.Nome));
            // A second school gets back only the product with no school.
            Assert.Equal(new[] { geral.Id }, s.SelectProdutoSportsPorIdCliente(0, empresa.Id, new[] { Web.Escola(empresa).Id }).Data.Select(p => p.Id));
            Assert.Equal(2, s.SelectProdutoSportsPorIdEmpresa(0, empresa.Id).Data.Count);
            // The export returns a DataSet whose Produtos table holds one row per match, with
            // ProdutoFisico as the text Sim. Null for the other filters still leaves only the Cam
            // match.
            var linha = Assert.Single(s.SelectProdutoSportsExtrair(0, empresa.Id, "Cam", null, null, null).Data.Tables["Produtos"].Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "Camisa", "Uniformes", "Sim" }, new object[] { linha["Nome"], linha["Categoria"], linha["ProdutoFisico"] });
            Assert.Equal(50, s.SelectProdutoSportsPorId(produto.Id, 0, empresa.Id).Data.EstoqueMaximo);

            Assert.True(s.AtivarDesativarProdutoSports(produto.Id, 0, empresa.Id).Sucesso);
            // After the toggle the company list keeps only Anuidade, and the school's filtered
            // list is empty.
            Assert.Equal(new[] { "Anuidade" }, s.SelectProdutoSportsPorIdEmpresa(0, empresa.Id).Data.Select(p => p.Nome));
            Assert.Empty(s.SelectProdutoSports(0, empresa.Id, "", new[] { 1 }, new[] { escola.Id }, null).Data);
        }

        [Fact]
        public void OProdutoDeNomeRepetidoNaoEDadoComoSalvo()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var idCategoria = Web.Id(s.InsertUpdateCategoriaProdutoSports(new CategoriaProdutoSportsDTO { Nome = "Uniformes", IdEmpresa = empresa.Id }));
            Web.Id(s.InsertUpdateProdutoSports(new ProdutoSportsDTO { Nome = "Camisa", Valor = 79.90m, IdCategoriaProdutoSports = idCategoria, IdCliente = escola.Id, IdEmpresa = empresa.Id }));

            var repetido = s.InsertUpdateProdutoSports(new ProdutoSportsDTO { Nome = "Camisa", IdCategoriaProdutoSports = idCategoria, IdCliente = escola.Id, IdEmpresa = empresa.Id });
            Assert.False(repetido.Sucesso);
            Assert.Equal("txtRegistroDuplicado", repetido.Mensagem);
        }
    }
}
