using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The bank slips of a sale (Asaas) over SOAP, up to the call to the billing gateway: a sale
    /// that does not exist (or has no active product) is refused, and so is a cancellation without
    /// the gateway's code.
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

            var emissao = s.EmissaoBoletoAsaas(0, empresa.Id, "0");
            Assert.Equal(new object[] { false, "Venda não encontrada!" }, new object[] { emissao.Sucesso, emissao.Mensagem });
            var avulso = s.EmissaoBoletoAvulsoAsaas(0, empresa.Id, 0, new System.DateTime(2027, 1, 10), 50m, "Uniforme");
            Assert.Equal(new object[] { false, "Venda não econtrada!" }, new object[] { avulso.Sucesso, avulso.Mensagem });
            var cancelamento = s.CancelarBoletoAsaas(0, "");
            Assert.Equal(new object[] { false, "Erro ao cancelar o boleto, codigo Asaas não informado." }, new object[] { cancelamento.Sucesso, cancelamento.Mensagem });
        }
    }
}
