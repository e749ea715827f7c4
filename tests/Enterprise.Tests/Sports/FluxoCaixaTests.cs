/*
 * Tests reading and updating one cash flow entry of a school over SOAP. Lancamento saves a new
 * company, a user, a school and an outgoing entry awaiting payment, and returns the entry together
 * with the user. One test reads the entry back field by field. The other marks it paid by a user
 * of a different company and checks what is written.
 */
using System;
using BririRex.Web.Sports;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Sports
{
    /// <summary>
    /// A school's cash flow: ServiceWebSports.SelectFluxoCaixaPorId over SOAP reads one entry through
    /// the SelectFluxoCaixaPorId procedure; UpdateStatusFluxoCaixaSports records a payment status
    /// with its reason and user, dating the payment when the entry is paid.
    /// </summary>
    [Collection("Servidor")]
    public class FluxoCaixaTests
    {
        public FluxoCaixaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Every call makes its own company, so the two tests share no rows.
        /// </summary>
        static FluxoCaixa Lancamento(out WellaNix.Usuarios.Usuario usuario)
        {
            var empresa = Cadastro.Empresa();
            usuario = Cadastro.Usuario(empresa, "senha");
            var escola = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
            // Value 150.75 and the due date are compared exactly after the round trip, and no
            // payment date is set here.
            return Cadastro.Salvar(new FluxoCaixa
            {
                IdTipoFluxoCaixa = (int)EnumTipoFluxoCaixa.Saida,
                IdTipoStatusPagamento = (int)EnumTipoStatusPagamento.AguardandoPagamento,
                Observacao = Cadastro.Unico("Bolas "),
                DataVencimento = new DateTime(2026, 3, 10),
                Valor = 150.75m,
                IdUsuario = usuario.Id,
                IdEmpresa = empresa.Id,
                IdCliente = escola.Id,
            });
        }

        [Fact]
        public void OLancamentoVemComOsNomesDoTipoEDoStatus()
        {
            var lancamento = Lancamento(out var usuario);

            // Sent with the entry's own user and company.
            var retorno = Soap.Canal<IServiceWebSports>("ServiceWebSports.svc").SelectFluxoCaixaPorId(lancamento.Id, usuario.Id, lancamento.IdEmpresa);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(lancamento.Id, retorno.Data.Id);
            // Type and status come back as their enum names, not their numbers.
            Assert.Equal("Saida", retorno.Data.TipoFluxoCaixa);
            Assert.Equal("AguardandoPagamento", retorno.Data.TipoStatusPagamento);
            Assert.Equal(lancamento.Observacao, retorno.Data.Observacao);
            Assert.Equal(150.75m, retorno.Data.Valor);
            Assert.Equal(new DateTime(2026, 3, 10), retorno.Data.DataVencimento);
            // An entry still awaiting payment has no payment date.
            Assert.Null(retorno.Data.DataPagamento);
            Assert.Equal(lancamento.IdCliente, retorno.Data.IdCliente);
            Assert.Equal(usuario.Id, retorno.Data.IdUsuario);
        }

        [Fact]
        public void OPagamentoGravaStatusMotivoUsuarioEData()
        {
            var lancamento = Lancamento(out var usuario);
            // The changing user belongs to another company, so a matching IdUsuarioAlteracao shows
            // it came from the id passed in the call, not from the entry's owner.
            var alterou = Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // Arguments: the new status Pago, the entry, the changing user, the entry's company,
            // and the reason to be stored as Motivo.
            var retorno = Soap.Canal<IServiceWebSports>("ServiceWebSports.svc").UpdateStatusFluxoCaixaSports(
                (int)EnumTipoStatusPagamento.Pago, lancamento.Id, alterou.Id, lancamento.IdEmpresa, "Pago em dinheiro");

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var salvo = contexto.FluxoCaixas.Find(lancamento.Id);
                Assert.Equal((int)EnumTipoStatusPagamento.Pago, salvo.IdTipoStatusPagamento);
                Assert.Equal(alterou.Id, salvo.IdUsuarioAlteracao);
                Assert.Equal("Pago em dinheiro", salvo.Motivo);
                // DataPagamento.Value throws if no payment date was written, and its date part
                // must be today's.
                Assert.Equal(DateTime.Today, salvo.DataPagamento.Value.Date);
                // The update also stamps DataAtualizacao.
                Assert.NotNull(salvo.DataAtualizacao);
            }
        }
    }
}
