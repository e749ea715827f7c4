/*
 * Exercises channel registration over SOAP. A channel inserted through the service is read back
 * from the database and then through the edit query. A deactivated channel is shown to drop out of
 * that query. Ler reads the saved row by name with Single, so each test needs a fresh name and
 * fails loudly on zero or several matches.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal
{
    /// <summary>
    /// ServiceWebGlobal.InsertCanal (ProcessoCadastroCanal, CanalBusiness, CanalRepositorio in one
    /// transaction) and SelectCanalUpdate (CanalRepositorio.SelectCanal, active channels only) over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class CanalTests
    {
        public CanalTests(ServidorFixture servidor)
        {
        }

        static WellaNix.Global.Canal Ler(string nome)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Canals.Single(c => c.Nome == nome);
        }

        [Fact]
        public void OCanalIncluidoVoltaNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var nome = Cadastro.Unico("Canal ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertCanal(new CanalCadastroDTO { IdEmpresa = empresa.Id, Nome = nome, Descricao = "Varejo", Codigo = "C01" });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Canal salvo com sucesso", retorno.Mensagem);
            // A newly inserted channel starts active and has no update date yet.
            var gravado = Ler(nome);
            Assert.True(gravado.Ativo);
            Assert.Null(gravado.DataAtualizacao);

            var lido = servico.SelectCanalUpdate(gravado.Id);

            Assert.True(lido.Sucesso, lido.Mensagem);
            Assert.Equal(gravado.Id, lido.Data.Id);
            Assert.Equal(nome, lido.Data.Nome);
            Assert.Equal("Varejo", lido.Data.Descricao);
            Assert.Equal("C01", lido.Data.Codigo);
            Assert.Equal(empresa.Id, lido.Data.IdEmpresa);
        }

        [Fact]
        public void OCanalDesativadoNaoVoltaNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            var canal = Cadastro.Salvar(new WellaNix.Global.Canal { Nome = Cadastro.Unico("Canal "), Descricao = "Atacado", IdEmpresa = empresa.Id });
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // The seeded channel starts active, so one toggle turns it off. Ler confirms the
            // change reached the database before the edit query is tried.
            Assert.True(servico.AtivarDesativarCanal(canal.Id).Sucesso);
            Assert.False(Ler(canal.Nome).Ativo);

            var lido = servico.SelectCanalUpdate(canal.Id);

            Assert.True(lido.Sucesso, lido.Mensagem);
            // Asking for an inactive channel is not an error: the call succeeds and returns null
            // Data.
            Assert.Null(lido.Data);
        }
    }
}
