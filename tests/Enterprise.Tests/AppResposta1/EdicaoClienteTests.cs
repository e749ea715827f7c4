/*
 * Checks the app's client edit payload: one object holding the client id and its lists of
 * addresses and contacts. A wallet client gets one address, in a city of a state, and one contact.
 * The payload must carry their ids, the city and state names and the type names. A second client
 * with nothing attached yields an empty contact list but a null address list.
 */
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The app's client edit screen: ServiceAppResposta.SelectClienteAppEdicao over JSON,
    /// ClienteBusiness, ClienteRepositorio and the SelectEnderecoAppEdicao and
    /// SelectContatoAppEdicao procedures; a client with neither gets an empty contact list and no
    /// address list.
    /// </summary>
    [Collection("Servidor")]
    public class EdicaoClienteTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public EdicaoClienteTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsEnderecosEContatosDoCliente()
        {
            var usuario = App.UsuarioComCargo(out _);
            var cliente = App.ClienteDaCarteira(usuario, "Padaria Trigo");
            var estado = Cadastro.Salvar(new Estado { Nome = "Minas Gerais", UF = "MG" });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Uberaba", IdEstado = estado.Id });
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = "Rua A", Numero = "10", Bairro = "Centro", CEP = "38000000", IdCidade = cidade.Id, IdTipoEndereco = 4100 });
            Cadastro.Salvar(new ClienteEndereco { IdCliente = cliente.Id, IdEndereco = endereco.Id });
            var contato = Cadastro.Salvar(new Contato { Descricao = "34 99999-0000", IdTipoContato = 101, IdTipoContatoEndereco = 4200 });
            Cadastro.Salvar(new ClienteContato { IdCliente = cliente.Id, IdContato = contato.Id });

            // Read as one object, not a list of rows.
            var dados = App.Dados("SelectClienteAppEdicao?IdCliente=" + cliente.Id);

            Assert.Equal(cliente.Id, (int)dados["IdCliente"]);
            var lido = (JObject)Assert.Single((JArray)dados["ListaEndereco"]);
            Assert.Equal(endereco.Id, (int)lido["IdEndereco"]);
            Assert.Equal("Rua A", (string)lido["Logradouro"]);
            // City and UF come from the Cidade and Estado rows linked to the address.
            Assert.Equal("Uberaba", (string)lido["Cidade"]);
            Assert.Equal("MG", (string)lido["UF"]);
            // The address type id given at save time is expected back as Entrega, and the
            // contact's type id as Celular.
            Assert.Equal("Entrega", (string)lido["TipoEndereco"]);
            lido = (JObject)Assert.Single((JArray)dados["ListaContato"]);
            Assert.Equal(contato.Id, (int)lido["IdContato"]);
            Assert.Equal("34 99999-0000", (string)lido["Descricao"]);
            Assert.Equal("Celular", (string)lido["TipoContato"]);

            var novo = App.Dados("SelectClienteAppEdicao?IdCliente=" + App.ClienteDaCarteira(usuario, "Sem dados").Id);
            Assert.Empty((JArray)novo["ListaContato"]);
            // Empty lists differ: contacts come as an empty array, addresses as null.
            Assert.Equal(JTokenType.Null, novo["ListaEndereco"].Type);
        }
    }
}
