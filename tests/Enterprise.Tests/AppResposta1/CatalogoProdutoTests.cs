/*
 * Covers the app's catalogue downloads for one company. The user is attached to one branch. There
 * is a product tree of family, category, generic subcategory and brand, plus an active and an
 * inactive product. Prices exist for the user's branch and for another branch, along with a tax, a
 * promotion with a display type, a display position, and a product group shared by a wallet client
 * and the product. Each listing is read with the company id, adding the user id where the branch
 * matters, and must hold exactly one row carrying the joined names.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Clientes;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's product catalogue: products with the prices of the user's branch, the prices and
    /// taxes themselves, categories and subcategories, subcategories by brand, promotions, their
    /// types and display positions, the product groups of the clients (EstruturaBusiness,
    /// ProdutoBusiness, GrupoProdutoBusiness, their repositories and procedures). Inactive rows and another branch's prices are left out.
    /// </summary>
    [Collection("Servidor")]
    public class CatalogoProdutoTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public CatalogoProdutoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOCatalogoDaEmpresaComOsPrecosDaFilialDoUsuario()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            // Two branches, so the price of the branch the user is not linked to can be seen being
            // left out.
            var filial = Cadastro.Salvar(new Filial { Nome = "Centro", Codigo = "C", Descricao = "Centro", IdEmpresa = empresa });
            var outra = Cadastro.Salvar(new Filial { Nome = "Norte", Codigo = "N", Descricao = "Norte", IdEmpresa = empresa });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = usuario.Id, IdFilial = filial.Id });
            var familia = Cadastro.Salvar(new Familia { Nome = "Bebidas", IdEmpresa = empresa });
            var categoria = Cadastro.Salvar(new Categoria { Nome = "Sucos", Descricao = "Sucos", IdFamilia = familia.Id, IdEmpresa = empresa });
            // Generica true must come back as SubCategoriaGenerica in the category listing.
            var sub = Cadastro.Salvar(new SubCategoria { Nome = "Néctar", IdCategoria = categoria.Id, Generica = true });
            var marca = Cadastro.Salvar(new Marca { Nome = "Fruta Boa", Descricao = "Sucos", IdEmpresa = empresa });
            var produto = Cadastro.Salvar(new Produto { Nome = "Néctar de uva", Codigo = "NU1", Peso = 1.5m, IdEmpresa = empresa, IdTipoProduto = 700, IdTipoUnidade = 4801, IdSubCategoria = sub.Id, IdMarca = marca.Id, IdFamilia = familia.Id, Imagem = "uva.png" });
            // Saved, then switched off through the context below; the product listing must not
            // show it.
            var inativo = Cadastro.Salvar(new Produto { Nome = "Antigo", IdEmpresa = empresa, IdTipoProduto = 700, IdSubCategoria = sub.Id, IdMarca = marca.Id });
            // Price of the user's branch: its bounds are the ones the product listing must show,
            // and it is the only row of the price listing.
            var preco = Cadastro.Salvar(new ProdutoPreco { IdProduto = produto.Id, ValorMinimo = 4, ValorMaximo = 6, ValorIdeal = 5, CodigoTabelaPreco = "T1", IdFilial = filial.Id, IdTipoProdutoPreco = 4901 });
            var imposto = Cadastro.Salvar(new Imposto { Nome = "ICMS", IdEmpresa = empresa });
            Cadastro.Salvar(new ProdutoImposto { IdProduto = produto.Id, IdImposto = imposto.Id, Porcentagem = 18, UF = "SP" });
            // Price of the other branch with bounds 1 and 9; if it leaked, SelectProduto would
            // show those values or SelectProdutoPreco would return a second row.
            Cadastro.Salvar(new ProdutoPreco { IdProduto = produto.Id, ValorMinimo = 1, ValorMaximo = 9, IdFilial = outra.Id, IdTipoProdutoPreco = 4901 });
            var divulgacao = Cadastro.Salvar(new DivulgacaoProduto { Nome = "Ponta de gôndola", IdEmpresa = empresa });
            var tipo = Cadastro.Salvar(new DivulgacaoProdutoTipoDivulgacao { IdDivulgacaoProduto = divulgacao.Id, IdTipoDivulgacao = 3001 });
            // The group's banner is created inline; the group is then linked to a wallet client
            // and to the product.
            var grupo = Cadastro.Salvar(new GrupoProduto { Nome = "Linha verão", IdEmpresa = empresa, IdBandeira = Cadastro.Salvar(new Bandeira { Nome = "Rede X", IdEmpresa = empresa }).Id });
            var cliente = App.ClienteDaCarteira(usuario, "Mercado");
            Cadastro.Salvar(new ClienteGrupoProduto { IdCliente = cliente.Id, IdGrupoProduto = grupo.Id });
            Cadastro.Salvar(new ProdutoGrupoProduto { IdProduto = produto.Id, IdGrupoProduto = grupo.Id });
            var posicao = Cadastro.Salvar(new PosicaoDivulgacaoProduto { Nome = "Altura dos olhos", IdEmpresa = empresa });
            using (var contexto = new SydeRo.Context())
            {
                // Deactivated directly on the stored row, then saved.
                contexto.Set<Produto>().Find(inativo.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // Every catalogue query is scoped by company; the product, price and tax queries add
            // the user so the user's branch can be found.
            var id = "?IdEmpresa=" + empresa;

            var lido = Assert.Single(App.Lista("SelectProduto" + id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(produto.Id, (int)lido["IdProduto"]);
            Assert.Equal("Néctar de uva", (string)lido["Produto"]);
            // The type and unit ids given at save time are expected back as the names Proprio and
            // CX.
            Assert.Equal("Proprio", (string)lido["TipoProduto"]);
            Assert.Equal("CX", (string)lido["TipoUnidade"]);
            // 4 and 6 are the user's branch bounds, not the other branch's 1 and 9.
            Assert.Equal(new[] { 4m, 6m }, new[] { (decimal)lido["ValorMinimo"], (decimal)lido["ValorMaximo"] });
            Assert.EndsWith("uva.png", (string)lido["Imagem"]);
            // Names of brand, family, subcategory and category, reached through the product's
            // links.
            Assert.Equal(new[] { "Fruta Boa", "Bebidas", "Néctar", "Sucos" }, new[] { "Marca", "Familia", "SubCategoria", "Categoria" }.Select(c => (string)lido[c]));

            lido = Assert.Single(App.Lista("SelectCategoriaSubCategoria" + id));
            Assert.Equal(sub.Id, (int)lido["IdSubCategoria"]);
            Assert.Equal("Bebidas", (string)lido["Familia"]);
            Assert.True((bool)lido["SubCategoriaGenerica"]);

            lido = Assert.Single(App.Lista("SelectSubCategoriaMarca" + id));
            Assert.Equal(new[] { sub.Id, marca.Id }, new[] { (int)lido["IdSubCategoria"], (int)lido["IdMarca"] });

            lido = Assert.Single(App.Lista("SelectDivulgacaoProduto" + id));
            Assert.Equal("Ponta de gôndola", (string)lido["Nome"]);

            lido = Assert.Single(App.Lista("SelectDivulgacaoProdutoTipoDivulgacao" + id));
            Assert.Equal(tipo.Id, (int)lido["IdDivulgacaoProdutoTipoDivulgacao"]);
            // The display type saved by id is read back by name.
            Assert.Equal("Vertical", (string)lido["TipoDivulgacao"]);

            lido = Assert.Single(App.Lista("SelectPosicaoDivulgacaoProduto" + id));
            Assert.Equal(posicao.Id, (int)lido["Id"]);
            Assert.Equal("Altura dos olhos", (string)lido["Nome"]);

            lido = Assert.Single(App.Lista("SelectProdutoPreco" + id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(preco.Id, (int)lido["Id"]);
            Assert.Equal(produto.Id, (int)lido["IdProduto"]);
            Assert.Equal(5m, (decimal)lido["ValorIdeal"]);
            Assert.Equal("T1", (string)lido["CodigoTabelaPreco"]);

            // The 18 percent for SP saved in ProdutoImposto, reached through the user's query.
            lido = Assert.Single(App.Lista("SelectProdutoImposto" + id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(imposto.Id, (int)lido["IdImposto"]);
            Assert.Equal(18m, (decimal)lido["Porcentagem"]);
            Assert.Equal("SP", (string)lido["UF"]);

            lido = Assert.Single(App.Lista("SelectGrupoProdutoCompleto" + id));
            Assert.Equal("Linha verão", (string)lido["Nome"]);
            // One row per client and product of the group; one client and one product give exactly
            // one row.
            Assert.Equal(new[] { cliente.Id, produto.Id }, new[] { (int)lido["IdCliente"], (int)lido["IdProduto"] });
        }
    }
}
