/*
 * Enrols two students under one school client. The debtor has three installments: one overdue and
 * unpaid, one paid long ago and one due in the future. The student in good standing has only a
 * cancelled overdue installment and an active plan. The counters and the list of defaulting
 * students are then read as the given user and compared against this setup.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The academy dashboard of ServiceWebGrafico over SOAP: the counters of students, plans in
    /// force and defaulting students, and the defaulting students with their overdue bills (only
    /// installments past due, neither paid nor cancelled).
    /// </summary>
    [Collection("Servidor")]
    public class DorvolixTests
    {
        public DorvolixTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ContadoresEAlunosInadimplentesComSeusBoletos()
        {
            var vendas = new Vendas();
            var e = vendas.E;
            var usuario = vendas.V.Usuario();
            var escola = vendas.V.Cliente();
            var hoje = Grafico.Hoje;
            Aluno Matricular(string celular) => Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), Celular = celular, IdEmpresa = e, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
            // Both sales are waiting for payment and due today, yet the student in good standing
            // must still not count as defaulting.
            VendaSports Vender(Aluno aluno) => Cadastro.Salvar(new VendaSports { IdAluno = aluno.Id, IdCliente = escola.Id, IdEmpresa = e, IdCondicaoPagamento = vendas.Condicao.Id, IdStatusPagamento = (int)EnumTipoStatusPagamento.AguardandoPagamento, DataVencimento = hoje, ValorTotal = 300m, ValorFinal = 300m });
            // Each installment is an income entry of 150.5 tied to the sale, which the list shows
            // as R$ 150,50.
            void Parcela(VendaSports venda, DateTime vencimento, EnumTipoStatusPagamento status, string boleto) => Cadastro.Salvar(new FluxoCaixa
            {
                IdTipoFluxoCaixa = (int)EnumTipoFluxoCaixa.Entrada, IdTipoStatusPagamento = (int)status, DataVencimento = vencimento, Valor = 150.5m, Boleto = boleto,
                IdVendaSports = venda.Id, IdUsuario = usuario.Id, IdEmpresa = e, IdCliente = escola.Id,
            });
            var devedor = Matricular("11999990000");
            var venda1 = Vender(devedor);
            Parcela(venda1, hoje.AddDays(-10), EnumTipoStatusPagamento.AguardandoPagamento, "https://boletos/1");
            // This installment is paid, so it must not show up even though it is past due.
            Parcela(venda1, hoje.AddDays(-40), EnumTipoStatusPagamento.Pago, "https://boletos/0");
            // This installment is not yet due, so it is left out even though it is unpaid.
            Parcela(venda1, hoje.AddDays(20), EnumTipoStatusPagamento.AguardandoPagamento, "https://boletos/2");
            var emDia = Matricular(null);
            var venda2 = Vender(emDia);
            // A cancelled installment does not make a student defaulting, even when it is past
            // due.
            Parcela(venda2, hoje.AddDays(-5), EnumTipoStatusPagamento.Cancelado, "https://boletos/3");
            var categoria = Cadastro.Salvar(new CategoriaProdutoSports { Nome = "Planos", IdEmpresa = e });
            var plano = Cadastro.Salvar(new ProdutoSports { Nome = Cadastro.Unico("Plano "), Valor = 300m, Plano = true, IdCategoriaProdutoSports = categoria.Id, IdEmpresa = e });
            // The plan that started yesterday is the one active plan counted.
            Cadastro.Salvar(new AlunoPlanoSports { IdAluno = emDia.Id, IdProdutoSports = plano.Id, IdVendaSports = venda2.Id, DataInicio = hoje.AddDays(-1), DataReferenciaPagamento = hoje });
            var canal = Grafico.Canal();

            var contadores = canal.SelectDashboardQtdDorvolix(e, usuario.Id);
            Assert.True(contadores.Sucesso, contadores.Mensagem);
            // Expects two students, one plan in force and one defaulting student, in this order.
            Assert.Equal(new[] { "Alunos=2", "Planos ativos=1", "Inadimplentes=1" }, contadores.Data.Select(q => q.Nome + "=" + q.Qtde));

            var inadimplentes = canal.SelectDashboardInadimpletesDorvolix(e, usuario.Id);
            Assert.True(inadimplentes.Sucesso, inadimplentes.Mensagem);
            var aluno = inadimplentes.Data.Single();
            // Telefone comes from the student's Celular.
            Assert.Equal(new object[] { devedor.Id, devedor.Nome, "11999990000" }, new object[] { aluno.Id, aluno.Nome, aluno.Telefone });
            // Only the overdue unpaid installment is listed, with its due date as dd/MM/yyyy and
            // the value in Brazilian currency format.
            Assert.Equal(new[] { devedor.Id + " " + hoje.AddDays(-10).ToString("dd/MM/yyyy") + " https://boletos/1 R$ 150,50" }, aluno.Boletos.Select(b => b.IdAluno + " " + b.Vencimento + " " + b.Link + " " + b.ValorFormatado));
        }
    }
}
