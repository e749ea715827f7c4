/*
 * Drives the flag registration endpoints of ServiceWebGlobal through a SOAP channel and checks the
 * results through the combo query and straight in the database. Each test builds its own company,
 * so that company's combo holds only the rows the test made, and Assert.Single can pin them down.
 * Insert and update share one call, and whether the DTO carries an Id decides which one runs. The
 * messages checked are the exact strings the service returns.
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
    /// ServiceWebGlobal.InsertUpdateBandeira (BandeiraBusiness: insert, or update that leaves the
    /// logo as it was) and SelectComboBandeira (the SelectBandeiraCombo procedure) over SOAP.
    /// </summary>
    [Collection("Servidor")]
    public class BandeiraTests
    {
        /// <summary>
        /// The fixture is injected so the collection's shared server is up before any test runs;
        /// the body needs nothing from it.
        /// </summary>
        public BandeiraTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ABandeiraIncluidaApareceNoComboComSuaRede()
        {
            var empresa = Cadastro.Empresa();
            var rede = Cadastro.Salvar(new WellaNix.Clientes.Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Bandeira ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // No Id is set, so the call inserts. Data carries the new key, and the combo row is
            // matched against it below.
            var retorno = servico.InsertUpdateBandeira(empresa.Id, new BandeiraDTO { Nome = nome, Codigo = "B1", IdRede = rede.Id, Logo = "logo.png" });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Bandeira incluído com sucesso!", retorno.Mensagem);
            var combo = servico.SelectComboBandeira(empresa.Id);
            Assert.True(combo.Sucesso, combo.Mensagem);
            var lida = Assert.Single(combo.Data);
            Assert.Equal(System.Convert.ToInt32(retorno.Data), lida.Id);
            Assert.Equal(nome, lida.Nome);
            Assert.Equal("B1", lida.Codigo);
            Assert.Equal(rede.Id, lida.IdRede);
            Assert.Equal("logo.png", lida.Logo);
            Assert.Equal(empresa.Id, lida.IdEmpresa);
        }

        [Fact]
        public void AAlteracaoMudaNomeECodigoMasNaoOLogo()
        {
            var empresa = Cadastro.Empresa();
            // The flag is saved directly with an old logo, so the service's update path is the
            // only writer under test.
            var bandeira = Cadastro.Salvar(new WellaNix.Clientes.Bandeira { Nome = Cadastro.Unico("Bandeira "), Codigo = "B1", Logo = "antigo.png", IdEmpresa = empresa.Id });
            var novoNome = Cadastro.Unico("Bandeira ");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            // The existing Id makes this an update. A new logo is sent so the test can show the
            // update ignores it.
            var retorno = servico.InsertUpdateBandeira(empresa.Id, new BandeiraDTO { Id = bandeira.Id, Nome = novoNome, Codigo = "B2", Logo = "novo.png" });

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Bandeira alterado com sucesso!", retorno.Mensagem);
            var lida = Assert.Single(servico.SelectComboBandeira(empresa.Id).Data);
            Assert.Equal(novoNome, lida.Nome);
            Assert.Equal("B2", lida.Codigo);
            Assert.Equal("antigo.png", lida.Logo);
        }

        [Fact]
        public void ONomeRepetidoNaMesmaEmpresaNaoEIncluido()
        {
            var empresa = Cadastro.Empresa();
            var bandeira = Cadastro.Salvar(new WellaNix.Clientes.Bandeira { Nome = Cadastro.Unico("Bandeira "), Codigo = "B1", IdEmpresa = empresa.Id });

            // The name matches a flag in the same company while the code differs, and the name
            // alone is enough for a rejection.
            var retorno = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc").InsertUpdateBandeira(empresa.Id, new BandeiraDTO { Nome = bandeira.Nome, Codigo = "B2" });

            Assert.False(retorno.Sucesso);
            Assert.Equal("A Bandeira digitada já existe e não poderá ser cadastrada novamente!", retorno.Mensagem);
            // Counting rows by name in the database confirms the rejected call wrote nothing
            // beyond the seeded flag.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.Bandeiras.Count(b => b.Nome == bandeira.Nome));
        }
    }
}
