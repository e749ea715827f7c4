/*
 * Checks the quick cadastros behind the product form's combos over SOAP. The brand and category
 * are each included and then renamed, and the repeated names are rejected. A subcategory is
 * included under a category and then shown to reject a repeated name. Each check reads back
 * through the company's combo, and the single entry proves that a rename updated the row instead
 * of adding one. The company always comes as a separate argument, not inside the DTO.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The quick cadastros behind the product form's combos, over SOAP: InsertUpdateMarca with SelectComboMarca,
    /// InsertUpdateCategoria with SelectComboCategoria, InsertUpdateSubCategoria with SelectComboSubCategoria
    /// (a repeated name is not included again and the save fails).
    /// </summary>
    [Collection("Servidor")]
    public class CombosProdutoTests
    {
        public CombosProdutoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AMarcaIncluidaERenomeadaApareceNoCombo()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Marca ");
            var servico = Web.Servico;

            // The DTO has no company. The combo below shows that the brand gets it from the first
            // argument, and Data returns the new id.
            var incluida = servico.InsertUpdateMarca(empresa.Id, new MarcaDTO { Nome = nome, Codigo = "M1" });

            Assert.Equal("Marca incluída com sucesso!", incluida.Mensagem);
            var lida = Assert.Single(Web.Dados(servico.SelectComboMarca(empresa.Id)));
            Assert.Equal(Convert.ToInt32(incluida.Data), lida.Id);
            Assert.Equal("M1", lida.Codigo);
            Assert.Equal(empresa.Id, lida.IdEmpresa);

            // The rename sends only the Id and the new name. The combo still has one entry, so the
            // row was updated.
            Assert.Equal("Marca alterada com sucesso!", servico.InsertUpdateMarca(empresa.Id, new MarcaDTO { Id = lida.Id, Nome = nome + " 2" }).Mensagem);
            Assert.Equal(nome + " 2", Assert.Single(Web.Dados(servico.SelectComboMarca(empresa.Id))).Nome);
        }

        [Fact]
        public void ACategoriaIncluidaERenomeadaApareceNoCombo()
        {
            var empresa = Cadastro.Empresa();
            var familia = Cadastro.Salvar(new Familia { Nome = Cadastro.Unico("Família "), IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Categoria ");
            var servico = Web.Servico;

            // The category is tied to a family of the same company.
            var incluida = servico.InsertUpdateCategoria(empresa.Id, new CategoriaDTO { Nome = nome, Codigo = "C1", IdFamilia = familia.Id });

            Assert.Equal("Categoria incluído com sucesso!", incluida.Mensagem);
            var lida = Assert.Single(Web.Dados(servico.SelectComboCategoria(empresa.Id)));
            Assert.Equal(Convert.ToInt32(incluida.Data), lida.Id);
            Assert.Equal("C1", lida.Codigo);
            Assert.Equal(familia.Id, lida.IdFamilia);

            // The texts are asserted exactly as the service returns them, "incluído" and
            // "alterado" included.
            Assert.Equal("Categoria alterado com sucesso!", servico.InsertUpdateCategoria(empresa.Id, new CategoriaDTO { Id = lida.Id, Nome = nome + " 2" }).Mensagem);
            Assert.Equal(nome + " 2", Assert.Single(Web.Dados(servico.SelectComboCategoria(empresa.Id))).Nome);
        }

        [Fact]
        public void AMarcaEACategoriaDeNomeRepetidoNaoSaoIncluidasEFalham()
        {
            var empresa = Cadastro.Empresa();
            var familia = Cadastro.Salvar(new Familia { Nome = Cadastro.Unico("Família "), IdEmpresa = empresa.Id });
            string marca = Cadastro.Unico("Marca "), categoria = Cadastro.Unico("Categoria ");
            var servico = Web.Servico;
            // These first saves are not asserted. They only put the names in place for the repeats
            // below.
            servico.InsertUpdateMarca(empresa.Id, new MarcaDTO { Nome = marca, Codigo = "M1" });
            servico.InsertUpdateCategoria(empresa.Id, new CategoriaDTO { Nome = categoria, Codigo = "C1", IdFamilia = familia.Id });

            // Only the code differs, so the duplicate check is on the name.
            var marcaRepetida = servico.InsertUpdateMarca(empresa.Id, new MarcaDTO { Nome = marca, Codigo = "M2" });
            var categoriaRepetida = servico.InsertUpdateCategoria(empresa.Id, new CategoriaDTO { Nome = categoria, Codigo = "C2", IdFamilia = familia.Id });

            Assert.False(marcaRepetida.Sucesso);
            Assert.Equal("A marca digitada já existe e não poderá ser cadastrada novamente!", marcaRepetida.Mensagem);
            Assert.False(categoriaRepetida.Sucesso);
            Assert.Equal("A categoria digitada já existe e não poderá ser cadastrada novamente!", categoriaRepetida.Mensagem);
            // Each combo still holds only the first save.
            Assert.Single(Web.Dados(servico.SelectComboMarca(empresa.Id)));
            Assert.Single(Web.Dados(servico.SelectComboCategoria(empresa.Id)));
        }

        [Fact]
        public void ASubCategoriaIncluidaApareceNoComboEONomeRepetidoNaoEIncluido()
        {
            var empresa = Cadastro.Empresa();
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "C", IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Sub ");
            var servico = Web.Servico;

            // The first argument is the category id. The combo is queried by company, so the
            // subcategory reaches the company through its category.
            var incluida = servico.InsertUpdateSubCategoria(categoria.Id, new SubCategoriaDTO { Nome = nome, Codigo = "S1" });

            Assert.Equal("SubCategoria incluída com sucesso!", incluida.Mensagem);
            var lida = Assert.Single(Web.Dados(servico.SelectComboSubCategoria(empresa.Id)));
            Assert.Equal(Convert.ToInt32(incluida.Data), lida.Id);
            Assert.Equal(nome, lida.Nome);
            Assert.Equal(categoria.Id, lida.IdCategoria);

            // The repeat has the same name and no code.
            var repetida = servico.InsertUpdateSubCategoria(categoria.Id, new SubCategoriaDTO { Nome = nome });

            Assert.False(repetida.Sucesso);
            Assert.Equal("A subcategoria digitada já existe e não poderá ser cadastrada novamente!", repetida.Mensagem);
            Assert.Single(Web.Dados(servico.SelectComboSubCategoria(empresa.Id)));
        }
    }
}
