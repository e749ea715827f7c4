/*
 * Exercises the structure cadastros (canal, diretoria, regional, filial) and the product ones
 * (marca, categoria) through the SOAP client. Each test makes a fresh company with
 * Cadastro.Empresa, and every list call is scoped by that company's Id, so the single-row checks
 * see only that test's rows. Every cadastro follows the same path: insert and check the returned
 * message, take the new row's Id from the list call, edit it and read it back through the
 * edit-form call, then toggle it and watch it leave the active list. The boolean passed to each
 * list call picks active or inactive rows, and the last string filters by text.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The structure and product cadastros of ServiceWebGlobal over SOAP: each one's list (SelectCadastroCanal,
    /// SelectCadastroDiretoria, SelectCadastroRegional, SelectCadastroFilial, SelectCadastroMarca,
    /// SelectCadastroCategoria), insert, edit, edit form and toggle.
    /// </summary>
    [Collection("Servidor")]
    public class EstruturaCadastroTests
    {
        /// <summary>
        /// Taking the ServidorFixture makes xUnit hand in the fixture shared by the "Servidor"
        /// collection; the body needs nothing from it.
        /// </summary>
        public EstruturaCadastroTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCanalEADiretoriaIncluidosEAlteradosVoltamNaListaEDesativadosSaem()
        {
            var empresa = Cadastro.Empresa();
            var servico = Web.Servico;

            Assert.Equal("Canal salvo com sucesso", servico.InsertCanal(new CanalCadastroDTO { IdEmpresa = empresa.Id, Nome = "Varejo", Descricao = "V", Codigo = "C1" }).Mensagem);
            // The search text "arej" is a fragment from inside "Varejo", so the list matches by
            // substring; Assert.Single also proves the insert wrote one row, and its Id column
            // feeds the edit.
            var canal = (int)Assert.Single(Web.Linhas(servico.SelectCadastroCanal(empresa.Id, true, "arej")))["Id"];
            Assert.Equal("Canal alterado com sucesso", servico.AlterarCanal(new CanalCadastroDTO { Id = canal, IdEmpresa = empresa.Id, Nome = "Atacado", Descricao = "A", Codigo = "C2" }).Mensagem);
            // The edit-form read returns the DTO itself, so the changed Codigo is checked directly
            // rather than through list columns.
            Assert.Equal("C2", Web.Dados(servico.SelectCanalUpdate(canal)).Codigo);
            // A null search returns every active canal of the company; there is still one row, so
            // the edit changed the record instead of adding another.
            Assert.Equal("Atacado", Assert.Single(Web.Linhas(servico.SelectCadastroCanal(empresa.Id, true, null)))["Nome"]);

            Assert.Equal("Diretoria salvo com sucesso", servico.InsertDiretoria(new DiretoriaCadastroDTO { IdEmpresa = empresa.Id, Nome = "Sul", Descricao = "S", Codigo = "D1" }).Mensagem);
            var diretoria = (int)Assert.Single(Web.Linhas(servico.SelectCadastroDiretoria(empresa.Id, true, null)))["Id"];
            // Codigo is left out of this edit; the check below looks only at Nome.
            Assert.Equal("Diretoria alterado com sucesso", servico.AlterarDiretoria(new DiretoriaCadastroDTO { Id = diretoria, IdEmpresa = empresa.Id, Nome = "Norte", Descricao = "N" }).Mensagem);
            Assert.Equal("Norte", Web.Dados(servico.SelectDiretoriaUpdate(diretoria)).Nome);

            Assert.True(servico.AtivarDesativarCanal(canal).Sucesso);
            Assert.True(servico.AtivarDesativarDiretoria(diretoria).Sucesso);
            // Passing true asks for active rows, so the toggled canal is gone; the next line
            // passes false and finds the toggled diretoria there.
            Assert.Empty(Web.Linhas(servico.SelectCadastroCanal(empresa.Id, true, null)));
            Assert.Equal("Norte", Assert.Single(Web.Linhas(servico.SelectCadastroDiretoria(empresa.Id, false, null)))["Nome"]);
        }

        [Fact]
        public void ARegionalEAFilialLevamSeusVinculosEAFilialSemCodigoNaoEIncluida()
        {
            var empresa = Cadastro.Empresa();
            // The canal and both diretorias are saved straight to the database, so only the
            // regional and filial go through the service; Norte gives the edit a second diretoria
            // to move to.
            var canal = Cadastro.Salvar(new Canal { Nome = "Varejo", Descricao = "V", IdEmpresa = empresa.Id });
            var sul = Cadastro.Salvar(new Diretoria { Nome = "Sul", Descricao = "S", IdEmpresa = empresa.Id });
            var norte = Cadastro.Salvar(new Diretoria { Nome = "Norte", Descricao = "N", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            Assert.Equal("Regional salvo com sucesso", servico.InsertRegional(new RegionalCadastroDTO { IdEmpresa = empresa.Id, Nome = "Capital", Descricao = "C", Codigo = "R1", IdCanal = canal.Id, IdDiretoria = sul.Id }).Mensagem);
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroRegional(empresa.Id, true, null)));
            var regional = (int)linha["Id"];
            // The regional list resolves its links to names: the Canal and Diretoria columns hold
            // "Varejo" and "Sul", not Ids.
            Assert.Equal(new object[] { "Varejo", "Sul" }, new[] { linha["Canal"], linha["Diretoria"] });
            Assert.Equal("Regional alterado com sucesso", servico.AlterarRegional(new RegionalCadastroDTO { Id = regional, IdEmpresa = empresa.Id, Nome = "Interior", Descricao = "I", IdCanal = canal.Id, IdDiretoria = norte.Id }).Mensagem);
            var lida = Web.Dados(servico.SelectRegionalUpdate(regional));
            // IdDiretoria now equals norte.Id and the list below shows "Norte", so both the stored
            // link and the joined name follow the edit.
            Assert.Equal(new object[] { "Interior", norte.Id }, new object[] { lida.Nome, lida.IdDiretoria });
            Assert.Equal("Norte", Assert.Single(Web.Linhas(servico.SelectCadastroRegional(empresa.Id, true, null)))["Diretoria"]);

            // A filial without Codigo is refused with a message rather than an exception, and
            // nothing is written: the search below still finds exactly one filial.
            Assert.Equal("Erro ao incluir filial", servico.InsertFilial(new FilialCadastroDTO { IdEmpresa = empresa.Id, Nome = "Sem código", Descricao = "C", IdRegional = regional }).Mensagem);
            Assert.Equal("Filial salvo com sucesso", servico.InsertFilial(new FilialCadastroDTO { IdEmpresa = empresa.Id, Nome = "Centro", Descricao = "C", Codigo = "F1", Sigla = "CT", IdRegional = regional }).Mensagem);
            // The lowercase fragment "cen" still finds "Centro", so this search ignores case.
            linha = Assert.Single(Web.Linhas(servico.SelectCadastroFilial(empresa.Id, true, "cen")));
            var filial = (int)linha["Id"];
            Assert.Equal("Interior", linha["Regional"]);
            // The edit sends no IdRegional; only the new Sigla is checked afterwards.
            Assert.Equal("Filial alterado com sucesso", servico.AlterarFilial(new FilialCadastroDTO { Id = filial, IdEmpresa = empresa.Id, Nome = "Centro 2", Descricao = "C", Codigo = "F1", Sigla = "C2" }).Mensagem);
            Assert.Equal("C2", Web.Dados(servico.SelectFilialUpdate(filial)).Sigla);

            Assert.True(servico.AtivarDesativarRegional(regional).Sucesso);
            Assert.True(servico.AtivarDesativarFilial(filial).Sucesso);
            // Once the filial is inactive, the edit-form read returns null instead of the record.
            Assert.Null(Web.Dados(servico.SelectFilialUpdate(filial)));
            Assert.Empty(Web.Linhas(servico.SelectCadastroRegional(empresa.Id, true, null)));
            // The inactive list still returns the filial under its edited name "Centro 2".
            Assert.Equal("Centro 2", Assert.Single(Web.Linhas(servico.SelectCadastroFilial(empresa.Id, false, null)))["Nome"]);
        }

        [Fact]
        public void AMarcaEACategoriaVoltamNaListaAteSeremDesativadas()
        {
            var empresa = Cadastro.Empresa();
            // The family and category are saved directly; the category is never inserted through
            // the service, only listed with its family's name and toggled.
            var familia = Cadastro.Salvar(new WellaNix.Produtos.Familia { Nome = "Bebidas", IdEmpresa = empresa.Id });
            var categoria = Cadastro.Salvar(new WellaNix.Produtos.Categoria { Nome = "Sucos", Descricao = "S", IdFamilia = familia.Id, IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            // Only Sucesso is checked for the marca insert, not its message.
            Assert.True(servico.InsertMarca(new MarcaCadastroDTO { IdEmpresa = empresa.Id, Nome = "Marca A", Descricao = "A" }).Sucesso);
            var marca = (int)Assert.Single(Web.Linhas(servico.SelectCadastroMarca(empresa.Id, true, null)))["Id"];
            Assert.Equal("Marca alterado com sucesso", servico.AlterarMarca(new MarcaCadastroDTO { Id = marca, IdEmpresa = empresa.Id, Nome = "Marca B", Descricao = "B" }).Mensagem);
            // Searching for the single lowercase letter "b" still returns exactly the edited
            // marca, whose Descricao is now "B".
            Assert.Equal("B", Assert.Single(Web.Linhas(servico.SelectCadastroMarca(empresa.Id, true, "b")))["Descricao"]);
            Assert.Equal("Bebidas", Assert.Single(Web.Linhas(servico.SelectCadastroCategoria(empresa.Id, true, null)))["Familia"]);

            Assert.True(servico.AtivarDesativarMarca(marca).Sucesso);
            Assert.True(servico.AtivarDesativarCategoria(categoria.Id).Sucesso);
            // The toggled marca appears among inactive rows, while the toggled category leaves the
            // active list.
            Assert.Equal("Marca B", Assert.Single(Web.Linhas(servico.SelectCadastroMarca(empresa.Id, false, null)))["Nome"]);
            Assert.Empty(Web.Linhas(servico.SelectCadastroCategoria(empresa.Id, true, null)));
        }
    }
}
