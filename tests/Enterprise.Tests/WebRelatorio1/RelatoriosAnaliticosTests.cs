/*
 * Checks the analytic reports against one scene holding three evaluations: a 902 evaluation with
 * two answers today, a 901 evaluation with none, and a 902 evaluation from 40 days ago. Each
 * report is called with a period of today only, so the old 8,00 answer must never show. The rows
 * each report keeps tell which form types it reads.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The analytic reports over SOAP, each a DataSet of one table: the survey answers (all, the
    /// tasting forms, the promoters' forms), the survey visits with their answer counts and the
    /// client visits of every evaluation, in the period and the hierarchy filters.
    /// </summary>
    [Collection("Servidor")]
    public class RelatoriosAnaliticosTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture before these tests. It is not kept.
        /// </summary>
        public RelatoriosAnaliticosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void RelatoriosDePesquisaEExecucaoTrazemAsRespostasEVisitasDoPeriodo()
        {
            var cena = new Cena();
            var pesquisa = cena.Avaliacao(902, DateTime.Today);
            cena.Resposta(pesquisa, 403, "9,90");
            cena.Resposta(pesquisa, 428, "15");
            // This evaluation has no answers. It appears in the execution report but adds nothing
            // to the answer reports.
            cena.Avaliacao(901, DateTime.Today);
            var antiga = cena.Avaliacao(902, DateTime.Today.AddDays(-40));
            cena.Resposta(antiga, 403, "8,00");
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime hoje = DateTime.Today;

            var analitico = s.SelectRelatorioPesquisaAnalitico(e, u, null, null, null, null, null, null, null, null, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // Both of today's answers are returned in storage order, and each row carries the
            // client and executor of its evaluation.
            Assert.Equal(new[] { "9,90", "15" }, Cena.Coluna(analitico.Data, "Resposta"));
            Assert.Equal(new[] { cena.Cliente.Nome, cena.Cliente.Nome }, Cena.Coluna(analitico.Data, "Cliente"));
            Assert.Equal(cena.Executor.Nome, Cena.Coluna(analitico.Data, "Executor")[0]);
            // The tasting report keeps only the 428 answer, and the promoters' report keeps only
            // the 403 answer.
            Assert.Equal(new[] { "15" }, Cena.Coluna(s.SelectRelatorioPesquisaDegustadoraCoopAnalitico(e, u, null, null, null, null, hoje, hoje).Data, "Resposta"));
            Assert.Equal(new[] { "9,90" }, Cena.Coluna(s.SelectRelatorioPesquisaRepositorCoopAnalitico(e, u, new[] { cena.Diretoria.Id }, null, null, new[] { u }, hoje, hoje).Data, "Resposta"));

            var visitas = s.SelectAvaliacaoPesquisaAnalitico(e, u, null, null, null, null, null, null, null, null, null, null, null, new[] { cena.Cliente.Id }, hoje, hoje);
            Assert.True(visitas.Sucesso, visitas.Mensagem);
            // The visit report returns one row at the client, with its answer count of 2 given as
            // text.
            Assert.Equal(new[] { "2" }, Cena.Coluna(visitas.Data, "Respostas"));
            Assert.Equal(new[] { cena.Filial.Nome }, Cena.Coluna(visitas.Data, "Filial"));

            var execucao = s.SelectRelatorioExecucaoAnalitico(e, u, null, new[] { cena.Regional.Id }, null, null, null, null, null, null, hoje, hoje);
            Assert.True(execucao.Sucesso, execucao.Mensagem);
            // Both of today's evaluations appear, with and without answers, in storage order. The
            // 40-day-old one falls outside the period.
            Assert.Equal(new[] { "Pesquisa", "Coaching" }, Cena.Coluna(execucao.Data, "Funcionalidade"));

            // A directorate outside the filter leaves the report empty.
            Assert.Empty(Cena.Coluna(s.SelectRelatorioPesquisaAnalitico(e, u, new[] { cena.Diretoria.Id + 1000000 }, null, null, null, null, null, null, null, null, hoje, hoje).Data, "Resposta"));
        }
    }
}
