/*
 * Covers the automatic report e-mails over SOAP. A report kind is stored and checked in the combo
 * list. A report is inserted with two week days, found by recipient text, then updated with a new
 * recipient and a single week day. The test finally deactivates the report. The same DTO is reused
 * throughout and given the id read from the list, so the update and the reads target the inserted
 * row.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Relatorios;
using WellaNix.Relatorios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The automatic report e-mails of ServiceWebGlobal over SOAP: SelectComboTipoRelatoriosAutomaticos,
    /// InsertRelatoriosAutomaticosEmail (the report and its week days), SelectCadastroRelatoriosAutomaticosEmail,
    /// AlterarRelatoriosAutomaticosEmail (the days replaced), SelectRelatoriosAutomaticosEmailUpdate,
    /// SelectRelatoriosAutomaticosEmailDiaSemanaUpdate and AtivarDesativarRelatoriosAutomaticosEmail.
    /// </summary>
    [Collection("Servidor")]
    public class RelatoriosAutomaticosEmailTests
    {
        public RelatoriosAutomaticosEmailTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ORelatorioAutomaticoIncluidoEAlteradoTrocaOsDiasEDesativadoMudaDeLista()
        {
            var empresa = Cadastro.Empresa();
            var tipo = Cadastro.Salvar(new TipoRelatoriosAutomaticosEmail { Nome = Cadastro.Unico("Ruptura "), Descricao = "R" });
            // IdTipoDiaSemana carries the ids of the chosen week days. The reads below return them
            // as one entry each.
            var relatorio = new RelatoriosAutomaticosEmailCadastroDTO { IdTipoRelatoriosAutomaticosEmail = tipo.Id, IdTipoFrequencia = Web.Valor(), IdEmpresa = empresa.Id, Para = "gerente@exemplo.com", IdTipoDiaSemana = new[] { 5901, 5903 } };
            var servico = Web.Servico;

            Assert.Contains(Web.Dados(servico.SelectComboTipoRelatoriosAutomaticos()), t => t.Id == tipo.Id && t.Nome == tipo.Nome);
            Assert.Equal("Relatório automático salvo com sucesso", servico.InsertRelatoriosAutomaticosEmail(relatorio).Mensagem);
            // The search text "gerente" matches the Para recipient, which is the only field here
            // holding it.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroRelatoriosAutomaticosEmail(empresa.Id, true, "gerente")));
            // Setting Id on the same DTO makes the later AlterarRelatoriosAutomaticosEmail update
            // this row instead of adding another.
            relatorio.Id = (int)linha["Id"];
            Assert.Equal(tipo.Nome, linha["TipoRelatoriosAutomaticosEmail"]);
            // The days are sorted before comparing because the read does not promise any order.
            Assert.Equal(new[] { 5901, 5903 }, Web.Dados(servico.SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(relatorio.Id)).Select(d => d.Id).OrderBy(d => d));

            relatorio.Para = "diretor@exemplo.com";
            // The update replaces the days rather than adding to them: afterwards only 5905
            // remains, and both earlier ids are gone.
            relatorio.IdTipoDiaSemana = new[] { 5905 };
            Assert.Equal("Relatório automático salvo com sucesso", servico.AlterarRelatoriosAutomaticosEmail(relatorio).Mensagem);
            Assert.Equal("diretor@exemplo.com", Web.Dados(servico.SelectRelatoriosAutomaticosEmailUpdate(relatorio.Id)).Para);
            Assert.Equal(5905, Assert.Single(Web.Dados(servico.SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(relatorio.Id))).Id);

            // Deactivation moves the report into the inactive cadastro list, where a null search
            // text lists the company's inactive reports.
            Assert.True(servico.AtivarDesativarRelatoriosAutomaticosEmail(relatorio.Id).Sucesso);
            Assert.Single(Web.Linhas(servico.SelectCadastroRelatoriosAutomaticosEmail(empresa.Id, false, null)));
        }
    }
}
