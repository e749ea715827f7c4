using BririRex.Web.Sports;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Sports
{
    /// <summary>
    /// The web front end looks a student up by CPF: ServiceWebSports.SelectAlunoPorCPF over SOAP
    /// returns, through AlunoBusiness, the student whose CPF it is.
    /// </summary>
    [Collection("Servidor")]
    public class AlunoTests
    {
        public AlunoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OAlunoEAchadoPeloSeuCPF()
        {
            var empresa = Cadastro.Empresa();
            var cpf = System.Guid.NewGuid().ToString("N").Substring(0, 11);
            SportsCadastro.Aluno(empresa, "00000000000");
            var aluno = SportsCadastro.Aluno(empresa, cpf);

            var retorno = Soap.Canal<IServiceWebSports>("ServiceWebSports.svc").SelectAlunoPorCPF(cpf, 0, empresa.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(aluno.Id, retorno.Data.Id);
            Assert.Equal(aluno.Nome, retorno.Data.Nome);
            Assert.Equal(cpf, retorno.Data.CPF);
            Assert.Equal(empresa.Id, retorno.Data.IdEmpresa);
        }
    }
}
