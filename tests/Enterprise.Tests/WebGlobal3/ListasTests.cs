/*
 * Reads the small lookup lists of ServiceWebGlobal over SOAP. Each test saves a few rows, some of
 * them meant to be left out, calls one or more lists, and checks which ids come back and in what
 * order.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The small lists of ServiceWebGlobal over SOAP: SelectEmpresaCompanhia, SelectFiltro (the report filters of the
    /// company and the period asked), SelectTipoStatusAvaliacao, SelectIndicadorFotoEmpresa and SelectTipoTabMidia.
    /// </summary>
    [Collection("Servidor")]
    public class ListasTests
    {
        public ListasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsEmpresasAtivasDaCompanhiaVoltamPorNome()
        {
            var empresa = Cadastro.Empresa();
            // The name puts an A in front of the first company's name, so this company sorts
            // before it.
            var outra = Cadastro.Salvar(new WellaNix.Global.Empresa { Nome = "A " + empresa.Nome, CNPJ = "1", IdCompanhia = empresa.IdCompanhia });
            // This company is inactive, so it must be missing from the list.
            Web.Inativo(new WellaNix.Global.Empresa { Nome = "Inativa", CNPJ = "1", IdCompanhia = empresa.IdCompanhia });

            var empresas = Web.Dados(Web.Servico.SelectEmpresaCompanhia(empresa.IdCompanhia, 0));

            // Only the two active companies of the group come back, ordered by name, with the
            // A-prefixed one first.
            Assert.Equal(new[] { outra.Id, empresa.Id }, empresas.Select(e => e.Id));
        }

        [Fact]
        public void OsFiltrosTrazemOPeriodoEAsOpcoesDaEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var diretoria = Cadastro.Salvar(new WellaNix.Global.Diretoria { Nome = "Sul", Descricao = "D", IdEmpresa = empresa.Id });
            var regional = Cadastro.Salvar(new WellaNix.Global.Regional { Nome = "Porto Alegre", Descricao = "R", IdEmpresa = empresa.Id, IdCanal = Cadastro.Salvar(new WellaNix.Global.Canal { Nome = "C", Descricao = "C", IdEmpresa = empresa.Id }).Id });
            // This link between diretoria and regional is what puts the diretoria's id on the
            // Regional filter row.
            Cadastro.Salvar(new WellaNix.Global.DiretoriaRegional { IdDiretoria = diretoria.Id, IdRegional = regional.Id });
            var marca = Cadastro.Salvar(new WellaNix.Produtos.Marca { Nome = "Marca", Descricao = "M", IdEmpresa = empresa.Id });

            // The filters come back for the asked range: the period first, then one entry for each
            // option of the company.
            var filtros = Web.Dados(Web.Servico.SelectFiltro(empresa.Id, 0, new DateTime(2021, 1, 1), new DateTime(2021, 1, 31)));

            Assert.Equal(new[] { "Período", "Diretoria", "Regional", "Marca" }, filtros.Select(f => f.NomeFiltro));
            // The period entry has filter type 3 and echoes the end of the range that was asked.
            Assert.Equal(3, filtros[0].IdTipoFiltro);
            Assert.Equal(new DateTime(2021, 1, 31), filtros[0].DataFim);
            // The third entry, Regional, carries both the regional and its linked diretoria, and
            // the fourth entry is the brand.
            Assert.Equal(diretoria.Id, filtros[2].IdDiretoria);
            Assert.Equal(regional.Id, filtros[2].IdRegional);
            Assert.Equal(marca.Id, filtros[3].Id);
        }

        [Fact]
        public void OsTiposDeStatusIndicadoresDeFotoETabsDeMidiaVoltamAtivos()
        {
            var empresa = Cadastro.Empresa();
            // A status row saved with no fields set still comes back for the company.
            var status = Cadastro.Salvar(new WellaNix.Avaliacoes.TipoStatusAvaliacao());
            var foto = Cadastro.Salvar(new WellaNix.Global.TipoIndicador { Nome = Cadastro.Unico("Foto ") });
            var texto = Cadastro.Salvar(new WellaNix.Global.TipoIndicador { Nome = Cadastro.Unico("Texto ") });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "F", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var passo = Cadastro.Salvar(new Passo { Nome = "P" });
            // Only this question, of type 504, uses the foto indicator; the question of type 501
            // uses the text indicator, which the photo list leaves out.
            Cadastro.Salvar(new Questionario { Nome = "Q1", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 504, IdTipoIndicador = foto.Id });
            Cadastro.Salvar(new Questionario { Nome = "Q2", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, IdTipoIndicador = texto.Id });
            // This tab is saved before the one with Ordem 1, so the list order, primeira then
            // segunda, shows it sorts by Ordem.
            var segunda = Cadastro.Salvar(new WellaNix.Treinamento.TipoTabMidia { Nome = "Vídeos", Ordem = 2, IdEmpresa = empresa.Id });
            var primeira = Cadastro.Salvar(new WellaNix.Treinamento.TipoTabMidia { Nome = "Manuais", Ordem = 1, IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            Assert.Contains(Web.Dados(servico.SelectTipoStatusAvaliacao(empresa.Id)), s => s.Id == status.Id);
            Assert.Equal(foto.Id, Assert.Single(Web.Dados(servico.SelectIndicadorFotoEmpresa(empresa.Id))).Id);
            Assert.Equal(new[] { primeira.Id, segunda.Id }, Web.Dados(servico.SelectTipoTabMidia(0, empresa.Id)).Select(t => t.Id));
        }
    }
}
