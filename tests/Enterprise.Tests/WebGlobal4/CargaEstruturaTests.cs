/*
 * Runs the structure and product spreadsheet loads through the SOAP proxy Web.Servico and reads
 * the results back through the cadastro selects. Each test starts from a fresh company, then loads
 * parents before children, because every child row finds its parent only by code. The joined names
 * in the listing rows from Web.Linhas are then checked. A last load with an unknown code must
 * fail, and the row count must stay the same, which shows that the failed load kept nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The spreadsheet loads of the structure and the products over SOAP: ImportarCargaCanal, ImportarCargaDiretoria,
    /// ImportarCargaRegional (channel and directorate found by code), ImportarCargaFilial (regional found by code),
    /// ImportarCargaFamilia, ImportarCargaCategoria (family by code), ImportarCargaSubCategoria (category by code),
    /// ImportarCargaMarca and ImportarCargaProduto (brand and subcategory by code); an unknown code undoes the load.
    /// </summary>
    [Collection("Servidor")]
    public class CargaEstruturaTests
    {
        /// <summary>
        /// xUnit injects the instance shared by the "Servidor" collection here, so these tests run
        /// against the started server. The body needs nothing from it.
        /// </summary>
        public CargaEstruturaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Both tests compare each load's Mensagem to this text. A load that reaches a parent by a
        /// code that is not found gets a different message.
        /// </summary>
        const string Sucesso = "Carga realizada com sucesso";

        [Fact]
        public void AEstruturaCarregadaGanhaSeusVinculosEUmCodigoDesconhecidoDesfazACarga()
        {
            var e = Cadastro.Empresa().Id;
            var servico = Web.Servico;

            // The channel and the directorate must exist before the regional load, which resolves
            // them by the codes CN and DR. The filial load in turn needs the regional RG, so these
            // four calls cannot be reordered.
            Assert.Equal(Sucesso, servico.ImportarCargaCanal(new List<CargaCanalDTO> { new CargaCanalDTO { IdEmpresa = e, Codigo = "CN", Nome = "Varejo", Descricao = "V" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaDiretoria(new List<CargaDiretoriaDTO> { new CargaDiretoriaDTO { IdEmpresa = e, Codigo = "DR", Nome = "Sul", Descricao = "S" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaRegional(new List<CargaRegionalDTO> { new CargaRegionalDTO { IdEmpresa = e, Codigo = "RG", Nome = "Capital", Descricao = "C", Codigo_Canal = "CN", Codigo_Diretoria = "DR" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaFilial(new List<CargaFilialDTO> { new CargaFilialDTO { IdEmpresa = e, Codigo = "FL", Nome = "Centro", Descricao = "C", Codigo_Regional = "RG" } }).Mensagem);

            // Assert.Single also proves that exactly one regional was written for this company.
            // The row carries the names of the linked channel and directorate, not their codes.
            var regional = Assert.Single(Web.Linhas(servico.SelectCadastroRegional(e, true, null)));
            Assert.Equal(new object[] { "Varejo", "Sul" }, new[] { regional["Canal"], regional["Diretoria"] });
            Assert.Equal("Capital", Assert.Single(Web.Linhas(servico.SelectCadastroFilial(e, true, null)))["Regional"]);

            // Only the directorate code is unknown, and channel CN exists, so the failure can come
            // only from the directorate lookup.
            var errada = new CargaRegionalDTO { IdEmpresa = e, Codigo = "R2", Nome = "Interior", Descricao = "I", Codigo_Canal = "CN", Codigo_Diretoria = "XX" };
            Assert.Equal("Erro ao realizar carga das informações, verifique se os registros estão de acordo com o modelo!", servico.ImportarCargaRegional(new List<CargaRegionalDTO> { errada }).Mensagem);
            // The count is still one, so the regional R2 from the failed load was not kept.
            Assert.Single(Web.Linhas(servico.SelectCadastroRegional(e, true, null)));
        }

        [Fact]
        public void OsProdutosCarregadosGanhamMarcaESubcategoriaPelosCodigos()
        {
            var e = Cadastro.Empresa().Id;
            var familia = Cadastro.Unico("F");
            var servico = Web.Servico;

            // The family goes first, because the category finds it by code, and the subcategory
            // finds the category by "CT". The brand has no parent, and the product needs both
            // brand "MC" and subcategory "SC".
            Assert.Equal(Sucesso, servico.ImportarCargaFamilia(new List<CargaFamiliaDTO> { new CargaFamiliaDTO { IdEmpresa = e, Codigo = familia, Nome = "Bebidas" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaCategoria(new List<CargaCategoriaDTO> { new CargaCategoriaDTO { IdEmpresa = e, Codigo = "CT", Nome = "Sucos", Descricao = "S", Codigo_Familia = familia } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaSubCategoria(new List<CargaSubCategoriaDTO> { new CargaSubCategoriaDTO { IdEmpresa = e, Codigo = "SC", Nome = "Uva", Descricao = "U", Codigo_Categoria = "CT" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaMarca(new List<CargaMarcaDTO> { new CargaMarcaDTO { IdEmpresa = e, Codigo = "MC", Nome = "Marca A", Descricao = "A" } }).Mensagem);
            Assert.Equal(Sucesso, servico.ImportarCargaProduto(new List<CargaProdutoDTO> { new CargaProdutoDTO { IdEmpresa = e, Codigo = "P1", Nome = "Suco 1L", Descricao = "S", CodigoBarra = "789", Peso = 1, Codigo_Marca = "MC", Codigo_SubCategoria = "SC" } }).Mensagem);

            Assert.Equal("Bebidas", Assert.Single(Web.Linhas(servico.SelectCadastroCategoria(e, true, null)))["Familia"]);
            var produto = Assert.Single(Web.Linhas(servico.SelectCadastroProduto(e, true, null)));
            // The product row holds only brand and subcategory codes, so Categoria must come from
            // the subcategory's link to "Sucos".
            Assert.Equal(new object[] { "Marca A", "Uva", "Sucos" }, new[] { produto["Marca"], produto["SubCategoria"], produto["Categoria"] });

            // Brand "XX" does not exist, while subcategory "SC" does. Sucesso must be false, and
            // the product list must still hold only P1.
            var errado = new CargaProdutoDTO { IdEmpresa = e, Codigo = "P2", Nome = "Suco 2L", Descricao = "S", Codigo_Marca = "XX", Codigo_SubCategoria = "SC" };
            Assert.False(servico.ImportarCargaProduto(new List<CargaProdutoDTO> { errado }).Sucesso);
            Assert.Single(Web.Linhas(servico.SelectCadastroProduto(e, true, null)));
        }
    }
}
