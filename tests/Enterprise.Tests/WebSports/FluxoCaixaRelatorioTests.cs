/*
 * Saves four cash-flow entries for one school, three due in April and one due in June, then edits
 * the sale-linked entry and checks the period list, the export, the synthetic totals and the
 * analytic rows. The edit keeps the entry's id, so its new value of 210 replaces 200 in every
 * read. The With extension lets one entry's due date be changed inline after the factory builds
 * it.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's cash flow over SOAP: InsertUpdateFluxoCaixa saves and edits an entry; the list
    /// and its export take the entries falling due in the period, the synthetic report totals them
    /// per status and type, and the analytic one lists them with the sale's student, per status.
    /// </summary>
    [Collection("Servidor")]
    public class FluxoCaixaRelatorioTests
    {
        public FluxoCaixaRelatorioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsLancamentosDoPeriodoSaoListadosETotalizadosPorStatus()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var usuario = Cadastro.Usuario(empresa, "senha");
            var aluno = Cadastro.Salvar(new Aluno { Nome = "Rafa", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var venda = Web.Venda(aluno, escola, Web.Produto(empresa, "Mensalidade", 200m), EnumTipoStatusPagamento.AguardandoPagamento);
            // This local factory fixes the flow type, note, user, company and school, so entries
            // differ only in status, value, due day and sale.
            FluxoCaixaDTO Lancamento(int status, decimal valor, int dia, int? idVenda = null) => new FluxoCaixaDTO
            {
                IdTipoFluxoCaixa = 8600, IdTipoStatusPagamento = status, Valor = valor, Observacao = "Parcela", DataVencimento = new DateTime(2026, 4, dia),
                IdVendaSports = idVenda, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = escola.Id,
            };

            var id = Web.Id(s.InsertUpdateFluxoCaixa(Lancamento(8503, 200m, 10, venda.Id)));
            Web.Id(s.InsertUpdateFluxoCaixa(Lancamento(8503, 150m, 20)));
            Web.Id(s.InsertUpdateFluxoCaixa(Lancamento(8500, 80m, 5)));
            // With moves this entry's due date out of the period, so no report below counts its
            // 999.
            Web.Id(s.InsertUpdateFluxoCaixa(Lancamento(8500, 999m, 25).With(l => l.DataVencimento = new DateTime(2026, 6, 1))));
            var edicao = Lancamento(8503, 210m, 11, venda.Id);
            edicao.Id = id;
            // Setting the Id makes the same call update the entry instead of inserting a new one,
            // changing it to 210 due on day 11.
            Assert.True(s.InsertUpdateFluxoCaixa(edicao).Sucesso);

            var abril = new DateTime(2026, 4, 1);
            var lista = s.SelectFluxoCaixa(0, empresa.Id, escola.Id, abril, abril.AddDays(29)).Data;
            // The list is ordered by due date: day 5 (80), day 11 (210), day 20 (150).
            Assert.Equal(new[] { 80m, 210m, 150m }, lista.Select(l => l.Valor));
            Assert.Equal(new[] { "Pago", "AguardandoPagamento", "AguardandoPagamento" }, lista.Select(l => l.TipoStatusPagamento));
            // School 0 is passed here, and the export still returns the three in-period entries.
            Assert.Equal(3, s.SelectFluxoCaixaExtrair(0, empresa.Id, 0, abril, abril.AddDays(29)).Data.Tables[0].Rows.Count);
            var sintetico = s.SelectFluxoCaixaSintetico(0, empresa.Id, escola.Id, abril, abril.AddDays(29)).Data;
            // Totals per status: 8503 has two entries, 210 + 150 = 360, and 8500 has its single
            // 80.
            Assert.Equal(new object[] { 2, 360m, 1, 80m }, new object[] { sintetico.Single(x => x.IdTipoStatusPagamento == 8503).Qtde, sintetico.Single(x => x.IdTipoStatusPagamento == 8503).Valor, sintetico.Single(x => x.IdTipoStatusPagamento == 8500).Qtde, sintetico.Single(x => x.IdTipoStatusPagamento == 8500).Valor });
            var analitico = s.SelectFluxoCaixaAnalitico(0, empresa.Id, 0, abril, abril.AddDays(29), 8503).Data;
            // Status 8503 yields its two entries. The sale-linked one shows the sale's student,
            // and the other has a null Aluno.
            Assert.Equal(new[] { "Rafa", null }, analitico.Select(a => a.Aluno));
            // With status 0 and the school id, all three in-period entries come back.
            Assert.Equal(3, s.SelectFluxoCaixaAnalitico(0, empresa.Id, escola.Id, abril, abril.AddDays(29), 0).Data.Count);
        }
    }

    /// <summary>
    /// Holds With, which runs an action on an object and returns the same object so that a change
    /// can be chained onto an expression.
    /// </summary>
    static class Extensoes
    {
        public static T With<T>(this T item, Action<T> mudar)
        {
            mudar(item);
            return item;
        }
    }
}
