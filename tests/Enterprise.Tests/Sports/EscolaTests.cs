/*
 * Tests reading a school by id over SOAP. The school is a client of a new company, with one
 * address built on a new state and city and with a BS2 account key. The reply must carry the
 * client's own fields, the key as ChaveConta, and the address list with each nested address
 * loaded.
 */
using BririRex.Web.Sports;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.Sports
{
    /// <summary>
    /// The web front end opens a school: ServiceWebSports.SelectEscolaPorId over SOAP returns,
    /// through EscolaBusiness, the school (a client) with its addresses and the key of its BS2 account.
    /// </summary>
    [Collection("Servidor")]
    public class EscolaTests
    {
        public EscolaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AEscolaVemComEnderecoEChaveDaConta()
        {
            var empresa = Cadastro.Empresa();
            var escola = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), CNPJ = "11222333000181", IdEmpresa = empresa.Id });
            // A new state with a unique name each run, so the city and the address hang on this
            // test's rows only.
            var estado = Cadastro.Salvar(new Estado { Nome = Cadastro.Unico("Estado "), UF = "ZZ" });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Campinas", IdEstado = estado.Id });
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = Cadastro.Unico("Rua "), Numero = "12", IdCidade = cidade.Id, IdEmpresa = empresa.Id });
            // This link row is what puts the address in the school's ListaClienteEndereco.
            Cadastro.Salvar(new ClienteEndereco { IdCliente = escola.Id, IdEndereco = endereco.Id });
            var chave = Cadastro.Unico("chave-");
            // The key is unique per run, so a matching ChaveConta shows it was read from this
            // school's account.
            Cadastro.Salvar(new ClienteContaBS2 { IdCliente = escola.Id, Chave = chave });

            var retorno = Soap.Canal<IServiceWebSports>("ServiceWebSports.svc").SelectEscolaPorId(escola.Id, 0, empresa.Id);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal(escola.Id, retorno.Data.Id);
            Assert.Equal(escola.Nome, retorno.Data.Nome);
            Assert.Equal("11222333000181", retorno.Data.CNPJ);
            Assert.Equal(chave, retorno.Data.ChaveConta);
            // Assert.Single fails unless exactly one address link comes back, and returns it.
            var lido = Assert.Single(retorno.Data.ListaClienteEndereco);
            Assert.Equal(endereco.Id, lido.IdEndereco);
            // The nested Endereco must be filled, not just its id.
            Assert.Equal(endereco.Logradouro, lido.Endereco.Logradouro);
        }
    }
}
