/*
 * Toggles a company's active flag through the SOAP service and reads the row back from the
 * database after each call. Two calls on a fresh company bring it back to where it started. An id
 * that no company holds gets the generic error message.
 */
using BririRex.Web.Empresa;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Web
{
    /// <summary>ServiceWebEmpresa.AtivarDesativar over SOAP: each call toggles the company's Ativo through EmpresaRepositorio.</summary>
    [Collection("Servidor")]
    public class EmpresaTests
    {
        public EmpresaTests(ServidorFixture servidor)
        {
        }

        static WellaNix.Global.Empresa Ler(int id)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Empresas.Find(id);
        }

        [Fact]
        public void CadaChamadaAlternaAEmpresa()
        {
            var empresa = Cadastro.Empresa();
            var servico = Soap.Canal<IServiceWebEmpresa>("ServiceWebEmpresa.svc");

            // A company from Cadastro.Empresa starts active, so this first call deactivates it and
            // must also stamp DataAtualizacao.
            Assert.True(servico.AtivarDesativar(empresa.Id).Sucesso);
            var desativada = Ler(empresa.Id);
            Assert.False(desativada.Ativo);
            Assert.NotNull(desativada.DataAtualizacao);

            Assert.True(servico.AtivarDesativar(empresa.Id).Sucesso);
            Assert.True(Ler(empresa.Id).Ativo);
        }

        [Fact]
        public void EmpresaInexistenteDevolveOErro()
        {
            // int.MaxValue serves as an id that no seeded company holds.
            var retorno = Soap.Canal<IServiceWebEmpresa>("ServiceWebEmpresa.svc").AtivarDesativar(int.MaxValue);

            Assert.False(retorno.Sucesso);
            Assert.Equal("Ocorreu um erro ao alterar o status da empresa!", retorno.Mensagem);
        }
    }
}
