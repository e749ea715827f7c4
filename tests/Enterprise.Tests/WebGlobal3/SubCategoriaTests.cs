/*
 * Covers the subcategory cadastro over SOAP. A subcategory is inserted under a company's category
 * and found by part of its name. It is then updated with a new name and description while its code
 * and category are kept. The test deactivates it and checks that the edit read returns nothing and
 * that the subcategory now appears only in the inactive list.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The subcategory cadastro of ServiceWebGlobal over SOAP: InsertSubCategoria, SelectCadastroSubCategoria
    /// (active or inactive, by search text), AlterarSubCategoria, SelectSubCategoriaUpdate and AtivarDesativarSubCategoria.
    /// </summary>
    [Collection("Servidor")]
    public class SubCategoriaTests
    {
        public SubCategoriaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ASubCategoriaIncluidaEAlteradaAparecePelaBuscaEDesativadaSaiDaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "C", IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Sub ");
            var servico = Web.Servico;

            // The DTO carries no company. The company-filtered list still finds the subcategory,
            // which links it to the company through its category.
            var incluida = servico.InsertSubCategoria(new SubCategoriaCadastroDTO { IdCategoria = categoria.Id, Nome = nome, Descricao = "Latas", Codigo = "S1" });

            Assert.True(incluida.Sucesso, incluida.Mensagem);
            Assert.Equal("SubCategoria salvo com sucesso", incluida.Mensagem);
            // Substring(4) drops the "Sub " prefix, so the search uses only the unique tail and
            // shows that a partial name matches.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroSubCategoria(empresa.Id, true, nome.Substring(4))));
            var id = (int)linha["Id"];
            Assert.Equal(nome, linha["Nome"]);
            Assert.Equal(categoria.Nome, linha["Categoria"]);
            // A new subcategory is active, so the inactive list of this fresh company is empty.
            Assert.Empty(Web.Linhas(servico.SelectCadastroSubCategoria(empresa.Id, false, null)));

            // No Codigo or IdCategoria is sent, yet the read below still has "S1" and the
            // category, so the update keeps fields it does not get.
            var alterada = servico.AlterarSubCategoria(new SubCategoriaCadastroDTO { Id = id, Nome = nome + " 2", Descricao = "Garrafas" });

            Assert.Equal("SubCategoria alterado com sucesso", alterada.Mensagem);
            var lida = Web.Dados(servico.SelectSubCategoriaUpdate(id));
            Assert.Equal(nome + " 2", lida.Nome);
            Assert.Equal("Garrafas", lida.Descricao);
            Assert.Equal("S1", lida.Codigo);
            Assert.Equal(categoria.Id, lida.IdCategoria);

            Assert.True(servico.AtivarDesativarSubCategoria(id).Sucesso);
            // Once inactive, the edit read returns null data instead of the row.
            Assert.Null(Web.Dados(servico.SelectSubCategoriaUpdate(id)));
            // An empty search text works like no filter and lists the company's inactive
            // subcategories.
            Assert.Equal(id, (int)Assert.Single(Web.Linhas(servico.SelectCadastroSubCategoria(empresa.Id, false, ""))) ["Id"]);
        }
    }
}
