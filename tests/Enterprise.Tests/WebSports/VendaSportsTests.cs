/*
 * Checks a school's sale through the sports web service, from the checks made before saving to the
 * documents read back afterwards. The test builds a student with a guardian, one plan product at
 * 1200 and one physical product at 50, then saves a sale of both. The same sale id is then read by
 * the list, the form, the contract, the receipt, the export and the payment statement. An
 * instalment row is written straight to the database because the test does not create one through
 * the service. The test ends by looking at the plan and stock rows in the database and by changing
 * the sale's status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Pedidos;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's sales over SOAP: the student must have a guardian; InsertUpdateVendaSports
    /// (ProcessoInsertUpdateVendaSports) prices the products from the cadastro, starts the student's
    /// plan and takes the physical products out of stock, and refuses a sale without products; the
    /// list, its export, the form, the contract, the receipt and the payment statement read it back;
    /// UpdateStatusVendaSports carries the new status to its instalments.
    /// </summary>
    [Collection("Servidor")]
    public class VendaSportsTests
    {
        /// <summary>
        /// Only requested so xUnit provides the shared "Servidor" fixture; nothing is stored.
        /// </summary>
        public VendaSportsTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AVendaESalvaComOsPrecosDoCadastroELidaNosSeusDocumentos()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var usuario = Cadastro.Usuario(empresa, "senha");
            var aluno = Cadastro.Salvar(new Aluno { Nome = "Enzo", Matricula = "2601", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = "Pai", IdEmpresa = empresa.Id });
            var pai = Cadastro.Salvar(new Responsavel { Nome = "Paulo", CPF = "11122233344", IdSexo = 7701, IdParentesco = parentesco.Id, IdEmpresa = empresa.Id });
            // This link is what makes VerificaResponsavelAluno succeed for Enzo and gives "Paulo"
            // as the financial guardian and the receipt CPF.
            Cadastro.Salvar(new ResponsavelAluno { IdAluno = aluno.Id, IdResponsavel = pai.Id });
            // A plan product made by Web.Produto lasts 12 months, which sets the plan end date
            // checked at the end of the test.
            var plano = Web.Produto(empresa, "Plano Anual", 1200m, true);
            var bola = Web.Produto(empresa, "Bola", 50m);
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "B", IdEmpresa = empresa.Id });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "A vista", IdFormaPagamento = forma.Id, IdTipoPagamento = 4502, IdEmpresa = empresa.Id });

            Assert.Equal("Boleto", Assert.Single(s.SelectCondicaoPagamentoSports(0, empresa.Id).Data).FormaPagamento);
            Assert.True(s.VerificaResponsavelAluno(aluno.Id, 0, empresa.Id).Sucesso);
            // A student saved with no guardian link gets the txtAlunoResponsavel message key
            // instead of success.
            Assert.Equal("txtAlunoResponsavel", s.VerificaResponsavelAluno(Cadastro.Salvar(new Aluno { Nome = "Sem", IdEmpresa = empresa.Id, IdTipoAluno = 8900 }).Id, 0, empresa.Id).Mensagem);
            var venda = new VendaSportsDTO
            {
                IdAluno = aluno.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id, IdUsuario = usuario.Id, IdCondicaoPagamento = condicao.Id, IdFormaPagamento = forma.Id,
                QtdeParcelas = 1, ValorDesconto = 100m, DataVencimento = new DateTime(2027, 1, 10),
                ListaVendaProdutoSports = new List<VendaProdutoSportsDTO>
                {
                    new VendaProdutoSportsDTO { IdProdutoSports = plano.Id, Quantidade = 1, Plano = true, DataReferenciaPagamento = new DateTime(2027, 1, 1) },
                    new VendaProdutoSportsDTO { IdProdutoSports = bola.Id, Quantidade = 2, ValorUnitario = 1m },
                },
            };
            // Stored prices give 1 × 1200 + 2 × 50 = 1300, not the 1202 the request's unit prices
            // would give.
            Assert.Equal(1300m, s.VerificaValorProdutos(venda).Data.ValorTotal);

            var id = Web.Id(s.InsertUpdateVendaSports(venda));
            // A sale with an empty product list is refused with this message, so no second sale
            // exists for the later Single checks.
            Assert.Equal("Não é possível criar uma venda sem um produto vinculado!", s.InsertUpdateVendaSports(new VendaSportsDTO { IdCliente = escola.Id, IdEmpresa = empresa.Id, ListaVendaProdutoSports = new List<VendaProdutoSportsDTO>() }).Mensagem);
            // One instalment of 1200 due on the sale's due date, which the form, the payment
            // statement and the status update below all read.
            Cadastro.Salvar(new FluxoCaixa { IdVendaSports = id, IdTipoFluxoCaixa = 8600, IdTipoStatusPagamento = 8500, Valor = 1200m, Observacao = "Parcela 1/1", DataVencimento = new DateTime(2027, 1, 10), DataPagamento = new DateTime(2027, 1, 8), IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = escola.Id });

            // The sale is dated today, so a today-to-today range finds it, and filtering on the
            // ball alone still returns the whole sale.
            var lida = Assert.Single(s.SelectVendaSports(0, empresa.Id, new[] { escola.Id }, DateTime.Today, DateTime.Today, 1, null, new[] { bola.Id }, null).Data);
            // The final value of 1200 is the 1300 total less the 100 discount, and the sale starts
            // as AguardandoEmissaoBoleto.
            Assert.Equal(new object[] { id, "Enzo", 1300m, 1200m, "AguardandoEmissaoBoleto", true, "Paulo" }, new object[] { lida.Id, lida.Aluno, lida.ValorTotal, lida.ValorFinal, lida.StatusPagamento, lida.Plano, lida.ResponsavelFinanceiro });
            var form = s.SelectVendaSportsPorId(id, 0, empresa.Id).Data;
            Assert.Equal(new[] { "Plano Anual", "Bola" }, form.ListaVendaProdutoSports.Select(p => p.ProdutoSports));
            // The ball line totals 2 × 50 = 100 from the stored price, and the plan line keeps its
            // reference date.
            Assert.Equal(new object[] { 100m, new DateTime(2027, 1, 1) }, new object[] { form.ListaVendaProdutoSports[1].ValorTotal, form.ListaVendaProdutoSports[0].DataReferenciaPagamento });
            Assert.Equal("Parcela 1/1", Assert.Single(form.ListaFluxoCaixa).Observacao);
            Assert.Equal(id, Assert.Single(s.SelectVendaSportsPorIdAluno(aluno.Id, 0, empresa.Id).Data).Id);
            var contrato = s.SelectVendaSportsImpressaoPorId(id, 0, empresa.Id).Data;
            // The contract gives the due date as day/month/year text, so 10 January 2027 becomes
            // "10/01/2027".
            Assert.Equal(new object[] { escola.Nome, "Enzo", "Paulo", "Plano Anual", 1200m, "10/01/2027" }, new object[] { contrato.NomeFantasia, contrato.Aluno, contrato.Responsavel, contrato.Produto, contrato.ValorMatricula, contrato.DataVencimento });
            var recibo = s.SelectVendaSportsReciboPorIdVenda(id, 0, empresa.Id).Data;
            Assert.Equal(new object[] { "Plano Anual", 1200m, "11122233344", DateTime.Today.Year.ToString() }, new object[] { recibo.Produto, recibo.ValorFinal, recibo.CPFResponsavel, recibo.Ano });
            var linhas = s.SelectVendaSportsExtrair(0, empresa.Id, "Enz", escola.Id, DateTime.Today, DateTime.Today, null).Data.Tables[0].Rows.Cast<DataRow>();
            // The export gives one row per product and puts the ball first, unlike the form.
            Assert.Equal(new[] { "Bola", "Plano Anual" }, linhas.Select(r => (string)r["Produto"]));
            // Asked for 2027, the statement lists the January instalment as month 1 with its 1200.
            var pago = Assert.Single(s.SelectBoletoSportsPorIdAluno(aluno.Id, 2027, 0, empresa.Id).Data);
            Assert.Equal(new object[] { 1, "Paulo", escola.Nome, 1200m }, new object[] { pago.Mes, pago.NomeResponsavel, pago.NomeEmpresa, pago.Valor });

            using (var contexto = new SydeRo.Context())
            {
                // The plan runs 12 months from its reference date: 1 January 2027 plus 12 months
                // is 1 January 2028.
                Assert.Equal(new DateTime(2028, 1, 1), contexto.AlunoPlanoSports.Single(p => p.IdVendaSports == id).DataTermino);
                // Only the two balls produce a stock row for this sale, and the plan product moves
                // no stock.
                Assert.Equal(2m, contexto.EstoqueSportss.Single(e => e.IdVendaSports == id).Quantidade);
            }
            // Reading the sale again shows the new status both on the sale and on its one
            // instalment.
            Assert.True(s.UpdateStatusVendaSports((int)EnumTipoStatusPagamento.PagamentoEmDia, id, usuario.Id, empresa.Id, "").Sucesso);
            Assert.Equal("PagamentoEmDia", s.SelectVendaSportsPorId(id, 0, empresa.Id).Data.StatusPagamento);
            Assert.Equal((int)EnumTipoStatusPagamento.PagamentoEmDia, Assert.Single(s.SelectVendaSportsPorId(id, 0, empresa.Id).Data.ListaFluxoCaixa).IdTipoStatusPagamento);
        }
    }
}
