/*
 * The first fact calls the slip methods with ids that match no sale, or with an empty gateway
 * code, and expects each to stop with its own message. The second fact seeds a student with a
 * linked guardian and a plan sale awaiting slip issue. It issues the slip, finds the cash-flow row
 * that the issue created, and marks that row paid. It then reads the charge back from the gateway
 * through ApisExternas.Ler. The steps depend on each other: UpdateStatusFluxoCaixaSports needs the
 * row that the issue wrote, and that row's IdIntegracao names the gateway charge.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.Integracao;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The bank slips of a sale (Asaas) over SOAP, up to the call to the billing gateway: a sale
    /// that does not exist (or has no active product) is refused, and so is a cancellation without
    /// the gateway's code. A plan's slip marked paid in cash (UpdateStatusFluxoCaixaSports, status
    /// 8500) is received in cash at the gateway too.
    /// </summary>
    [Collection("Servidor")]
    public class BoletoAsaasTests
    {
        public BoletoAsaasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void SemVendaOuSemCodigoNaoHaBoleto()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();

            // The sale id "0" is passed as text. Each method answers with its own message text,
            // and these literals are compared exactly.
            var emissao = s.EmissaoBoletoAsaas(0, empresa.Id, "0");
            Assert.Equal(new object[] { false, "Venda não encontrada!" }, new object[] { emissao.Sucesso, emissao.Mensagem });
            var avulso = s.EmissaoBoletoAvulsoAsaas(0, empresa.Id, 0, new System.DateTime(2027, 1, 10), 50m, "Uniforme");
            Assert.Equal(new object[] { false, "Venda não econtrada!" }, new object[] { avulso.Sucesso, avulso.Mensagem });
            // An empty gateway code is refused before anything else happens.
            var cancelamento = s.CancelarBoletoAsaas(0, "");
            Assert.Equal(new object[] { false, "Erro ao cancelar o boleto, codigo Asaas não informado." }, new object[] { cancelamento.Sucesso, cancelamento.Mensagem });
        }

        [Fact]
        public void OBoletoPagoEmDinheiroFicaRecebidoEmDinheiroNoAsaas()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "senha");
            var aluno = Cadastro.Salvar(new Aluno { Nome = "Enzo", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            var parentesco = Cadastro.Salvar(new Parentesco { Nome = "Pai", IdEmpresa = empresa.Id });
            var pai = Cadastro.Salvar(new Responsavel { Nome = "Paulo", CPF = "11122233344", IdSexo = 7701, IdParentesco = parentesco.Id, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new ResponsavelAluno { IdAluno = aluno.Id, IdResponsavel = pai.Id });
            // The sale is of an active plan product priced 150.5 and starts as
            // AguardandoEmissaoBoleto. The charge read back at the end must carry this same value.
            var venda = Web.Venda(aluno, Web.Escola(empresa), Web.Produto(empresa, "Plano Mensal", 150.5m, true), EnumTipoStatusPagamento.AguardandoEmissaoBoleto, 1);
            var emissao = s.EmissaoBoletoAsaas(usuario.Id, empresa.Id, venda.Id.ToString());
            // The service message is passed to Assert.True so that a failed issue shows its
            // reason.
            Assert.True(emissao.Sucesso, emissao.Mensagem);
            FluxoCaixa boleto;
            using (var contexto = new SydeRo.Context())
                boleto = contexto.FluxoCaixas.Single(f => f.IdVendaSports == venda.Id);

            var retorno = s.UpdateStatusFluxoCaixaSports((int)EnumTipoStatusPagamento.Pago, boleto.Id, usuario.Id, empresa.Id, "Pago em dinheiro");

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var cobranca = ApisExternas.Ler("URLBaseAsaas", "payments/" + boleto.IdIntegracao);
            // The gateway must record the charge as received in cash, dated today in yyyy-MM-dd
            // form, for the full 150.5.
            Assert.Equal(new object[] { "RECEIVED_IN_CASH", DateTime.Today.ToString("yyyy-MM-dd"), 150.5m }, new object[] { (string)cobranca["status"], (string)cobranca["paymentDate"], (decimal)cobranca["value"] });
        }
    }
}
