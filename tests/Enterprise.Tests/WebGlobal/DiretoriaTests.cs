/*
 * Checks the directorate edit path over SOAP. A seeded directorate is changed through
 * AlterarDiretoria and read back with SelectDiretoriaUpdate, and an edit of an unknown Id must
 * fail. Both the success message and the failure message are compared as exact strings.
 */
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal
{
    /// <summary>
    /// ServiceWebGlobal.AlterarDiretoria (DiretoriaBusiness straight to DiretoriaRepositorio) and
    /// SelectDiretoriaUpdate, which reads the edited directorate back, over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class DiretoriaTests
    {
        public DiretoriaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ADiretoriaAlteradaVoltaComOsNovosCampos()
        {
            var empresa = Cadastro.Empresa();
            var diretoria = Cadastro.Salvar(new WellaNix.Global.Diretoria { Nome = Cadastro.Unico("Diretoria "), Descricao = "Antiga", Codigo = "D1", IdEmpresa = empresa.Id });
            var novoNome = Cadastro.Unico("Diretoria ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.AlterarDiretoria(new DiretoriaCadastroDTO { Id = diretoria.Id, Nome = novoNome, Descricao = "Nova", Codigo = "D2", IdEmpresa = empresa.Id });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Diretoria alterado com sucesso", retorno.Mensagem);

            var lido = servico.SelectDiretoriaUpdate(diretoria.Id);

            Assert.True(lido.Sucesso, lido.Mensagem);
            Assert.Equal(novoNome, lido.Data.Nome);
            Assert.Equal("Nova", lido.Data.Descricao);
            Assert.Equal("D2", lido.Data.Codigo);
            // The update stamps DataAtualizacao, which the seeded row did not set.
            Assert.NotNull(lido.Data.DataAtualizacao);
        }

        [Fact]
        public void AlterarDiretoriaInexistenteDevolveOErro()
        {
            // int.MaxValue is an Id no seeded row is expected to reach. The failure message
            // asserted below is the one the service gives for this case.
            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").AlterarDiretoria(new DiretoriaCadastroDTO { Id = int.MaxValue, Nome = "X", Descricao = "X" });

            Assert.False(retorno.Sucesso);
            Assert.Equal("Erro ao incluir diretoria", retorno.Mensagem);
        }
    }
}
