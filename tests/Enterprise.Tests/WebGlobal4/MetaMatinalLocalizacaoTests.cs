/*
 * Covers two areas of the shared SOAP service: monthly morning goals per user and product, and the
 * facilities buildings with their rooms. The goal test takes its company, user and product from
 * Visitas. It inserts, edits, lists, exports and then deactivates a goal, carrying the goal id
 * read from the first list row. The facilities tests save through the service and read back
 * through its lists, checking that a repeated name within the company is refused.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Metas;
using QualeMex.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// ServiceWebGlobal over SOAP: the morning goals (InsertUpdateMetaMatinal, SelectMetaMatinalCadastro and its export,
    /// SelectMetaMatinalPorId, AtivarDesativarMetaMatinal); the buildings and rooms of the facilities
    /// (SalvarLocalizacaoFacilities, SalvarAmbienteLocalizacaoFacilities, a repeated name refused, and their lists) and
    /// the forms of the schedule charts (SelectGraficoFormularioCronograma).
    /// </summary>
    [Collection("Servidor")]
    public class MetaMatinalLocalizacaoTests
    {
        public MetaMatinalLocalizacaoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AMetaMatinalIncluidaEAlteradaVoltaNaListaEDesativadaSai()
        {
            // Visitas provides the company, user and product that the goal refers to.
            var visitas = new Enterprise.Tests.WebGrafico1.Visitas();
            var empresa = visitas.Empresa;
            var usuario = visitas.Usuario();
            var produto = visitas.Produto();
            var servico = Web.Servico;

            // The goal has no Id, so it is inserted, yet the message returned reads "Meta alterada
            // com sucesso".
            Assert.Equal("Meta alterada com sucesso", servico.InsertUpdateMetaMatinal(new MetaMatinalDTO { IdUsuario = usuario.Id, IdProduto = produto.Id, Valor = 30, Sugestao = 5, Mes = 6, Ano = 2021 }).Mensagem);
            // The list is filtered by arrays of users and products; rows are read by column name,
            // as "Id", "Produto" and "Valor" show.
            var linha = Assert.Single(Web.Linhas(servico.SelectMetaMatinalCadastro(empresa.Id, usuario.Id, new[] { usuario.Id }, new[] { produto.Id }, true)));
            var id = (int)linha["Id"];
            Assert.Equal(new object[] { produto.Nome, 30m }, new[] { linha["Produto"], linha["Valor"] });
            // The edit sends only Valor 45, and the reread still shows Sugestao 5 and Mes 6, so
            // omitted fields keep their stored values.
            Assert.True(servico.InsertUpdateMetaMatinal(new MetaMatinalDTO { Id = id, IdUsuario = usuario.Id, IdProduto = produto.Id, Valor = 45 }).Sucesso);
            var lida = Web.Dados(servico.SelectMetaMatinalPorId(id));
            Assert.Equal(new object[] { 45m, 5m, 6 }, new object[] { lida.Valor, lida.Sugestao, lida.Mes });
            // The export with null user and product filters still finds the one goal of this
            // company.
            Assert.Equal(usuario.Nome, Assert.Single(Web.Linhas(servico.SelectMetaMatinalExtrair(empresa.Id, usuario.Id, null, null, true)))["Usuario"]);

            Assert.True(servico.AtivarDesativarMetaMatinal(id).Sucesso);
            // The toggle takes the goal out of the list that is read with true.
            Assert.Empty(Web.Linhas(servico.SelectMetaMatinalCadastro(empresa.Id, usuario.Id, null, null, true)));
        }

        [Fact]
        public void OPredioESeusAmbientesVoltamNasListasUmaVezSo()
        {
            var empresa = Cadastro.Empresa();
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Banheiro", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            // The chart form row has TipoCronograma 1, so the query with 1 returns it and the
            // query with 2 returns nothing.
            Cadastro.Salvar(new WellaNix.ServicosFacilities.GraficoCronogramaFormulario { Descricao = "Banheiros", IdFormulario = formulario.Id, IdEmpresa = empresa.Id, TipoCronograma = 1 });
            var servico = Web.Servico;

            Assert.Equal("Localização incluída com sucesso!", servico.SalvarLocalizacaoFacilities(empresa.Id, new LocalizacaoFacilitiesDTO { Descricao = "Torre A" }).Mensagem);
            // A second building with the same description is refused, and the message only needs
            // to start with this text.
            Assert.StartsWith("A Localização digitada já existe", servico.SalvarLocalizacaoFacilities(empresa.Id, new LocalizacaoFacilitiesDTO { Descricao = "Torre A" }).Mensagem);
            // Passing 0 as the second argument lists the company's buildings; because the
            // duplicate was refused, there is exactly one.
            var predio = Assert.Single(Web.Dados(servico.SelectLocalizacaoFacilities(empresa.Id, 0)));
            // Sending the found Id renames the building rather than adding one, so the list still
            // holds a single row, now called "Torre B".
            Assert.True(servico.SalvarLocalizacaoFacilities(empresa.Id, new LocalizacaoFacilitiesDTO { Id = predio.Id, Descricao = "Torre B" }).Sucesso);
            Assert.Equal("Torre B", Assert.Single(Web.Dados(servico.SelectLocalizacaoFacilities(empresa.Id, 0))).Descricao);

            Assert.Equal("Ambiente incluído com sucesso!", servico.SalvarAmbienteLocalizacaoFacilities(empresa.Id, new AmbienteLocalizacaoFacilitiesDTO { Descricao = "Hall", IdLocalizacaoFacilities = predio.Id }).Mensagem);
            Assert.StartsWith("O ambiente digitado já existe", servico.SalvarAmbienteLocalizacaoFacilities(empresa.Id, new AmbienteLocalizacaoFacilitiesDTO { Descricao = "Hall", IdLocalizacaoFacilities = predio.Id }).Mensagem);
            Assert.Equal("Hall", Assert.Single(Web.Dados(servico.SelectAmbienteLocalizacaoFacilities(empresa.Id, 0, predio.Id))).Descricao);
            Assert.Equal(formulario.Id, Assert.Single(Web.Dados(servico.SelectGraficoFormularioCronograma(empresa.Id, 0, 1))).IdFormulario);
            Assert.Empty(Web.Dados(servico.SelectGraficoFormularioCronograma(empresa.Id, 0, 2)));
        }

        [Fact]
        public void OPredioEOAmbienteDeNomeRepetidoFalham()
        {
            var empresa = Cadastro.Empresa();
            var servico = Web.Servico;
            // The first saves are not asserted; this test only checks that the second attempt with
            // each name fails.
            servico.SalvarLocalizacaoFacilities(empresa.Id, new LocalizacaoFacilitiesDTO { Descricao = "Torre A" });
            var predio = Assert.Single(Web.Dados(servico.SelectLocalizacaoFacilities(empresa.Id, 0)));
            servico.SalvarAmbienteLocalizacaoFacilities(empresa.Id, new AmbienteLocalizacaoFacilitiesDTO { Descricao = "Hall", IdLocalizacaoFacilities = predio.Id });

            Assert.False(servico.SalvarLocalizacaoFacilities(empresa.Id, new LocalizacaoFacilitiesDTO { Descricao = "Torre A" }).Sucesso);
            Assert.False(servico.SalvarAmbienteLocalizacaoFacilities(empresa.Id, new AmbienteLocalizacaoFacilitiesDTO { Descricao = "Hall", IdLocalizacaoFacilities = predio.Id }).Sucesso);
        }
    }
}
