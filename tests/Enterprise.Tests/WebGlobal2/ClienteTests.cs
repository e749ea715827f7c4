/*
 * Drives the web client cadastro through ServiceWebGlobal over SOAP and checks the saved rows
 * directly. The first test inserts a client with a unique name and reads back its stored CNPJ,
 * CEP, types and address. SelectClienteUpdate and the app's store list must then show the same
 * address, and an old address that was turned off must not come back. The second test gives a city
 * that no row has and checks that nothing of the client remains. Each test builds its own company,
 * and the first also its own state and city, so rows from other tests do not match.
 */
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Clientes;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.WebGlobal2
{
    /// <summary>
    /// ServiceWebGlobal.InsertCliente (ProcessoCadastroCliente: the client, its address found by city
    /// name and UF, and the link between them in one transaction) and SelectClienteUpdate over SOAP.
    /// Coordinates are given, so no geocoding is asked for. The app's store list reads the address kept.
    /// </summary>
    [Collection("Servidor")]
    public class ClienteTests
    {
        public ClienteTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Builds the DTO with a unique name, a punctuated CNPJ and CEP, and coordinates on both
        /// the client and the address. The city is sent by name and UF, not by id.
        /// </summary>
        static ClienteCadastroDTO NovoCliente(int idEmpresa, string cidade, string uf)
        {
            return new ClienteCadastroDTO
            {
                IdEmpresa = idEmpresa, Nome = Cadastro.Unico("Cliente "), RazaoSocial = "Mercado Central Ltda", CNPJ = "12.345.678/0001-99",
                Codigo = "CLI01", Latitude = -23.55, Longitude = -46.63,
                Endereco = new EnderecoDTO { Logradouro = "Rua A", Numero = "10", Bairro = "Centro", CEP = "01001-000", Cidade = cidade, UF = uf, Latitude = -23.55, Longitude = -46.63, IdEmpresa = idEmpresa }
            };
        }

        [Fact]
        public void OClienteIncluidoVoltaComSeuEnderecoNaTelaDeEdicao()
        {
            var empresa = Cadastro.Empresa();
            // A test-only UF ZT and a unique city name mean the lookup by name and UF finds
            // exactly this city.
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Estado Teste", UF = "ZT" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = estado.Id });
            var cliente = NovoCliente(empresa.Id, cidade.Nome, "ZT");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertCliente(cliente);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            Assert.Equal("Cliente salvo com sucesso", retorno.Mensagem);
            WellaNix.Clientes.Cliente gravado;
            WellaNix.Global.Endereco endereco;
            using (var contexto = new SydeRo.Context())
            {
                // The unique name finds the inserted client. Its address is reached through the
                // ClienteEnderecos link, and Single expects exactly one.
                gravado = contexto.Cliente.Single(c => c.Nome == cliente.Nome);
                var idCliente = gravado.Id;
                endereco = contexto.ClienteEnderecos.Where(ce => ce.IdCliente == idCliente).Select(ce => ce.Endereco).Single();
            }
            // Punctuation is stripped before saving: 12.345.678/0001-99 is stored as
            // 12345678000199 and 01001-000 as 01001000.
            Assert.Equal("12345678000199", gravado.CNPJ);
            Assert.Equal(4000, gravado.IdTipoCliente);
            // The address points at the city that was found by name and UF.
            Assert.Equal(cidade.Id, endereco.IdCidade);
            Assert.Equal("01001000", endereco.CEP);
            Assert.Equal(4103, endereco.IdTipoEndereco);

            // Reads the client back for editing. The city and UF come back as names, not ids.
            var lido = servico.SelectClienteUpdate(gravado.Id);

            Assert.True(lido.Sucesso, lido.Mensagem);
            Assert.Equal(cliente.Nome, lido.Data.Nome);
            Assert.Equal("Mercado Central Ltda", lido.Data.RazaoSocial);
            Assert.Equal("CLI01", lido.Data.Codigo);
            Assert.Equal("Rua A", lido.Data.Endereco.Logradouro);
            Assert.Equal(cidade.Nome, lido.Data.Endereco.Cidade);
            Assert.Equal("ZT", lido.Data.Endereco.UF);

            // The app's store list shows the address the web cadastro kept.
            var usuario = Cadastro.Usuario(empresa, "x");
            // Linking the user to the client puts the client in that user's app store list.
            // Assert.Single expects it to be the only entry.
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCliente { IdUsuario = usuario.Id, IdCliente = gravado.Id });
            var loja = Assert.Single(AppResposta1.App.Lista("SelectCliente?IdUsuario=" + usuario.Id));
            // Compares four fields of the store, in order: street, number, city name and UF.
            Assert.Equal(new[] { "Rua A", "10", cidade.Nome, "ZT" }, new[] { "Logradouro", "Numero", "Cidade", "UF" }.Select(c => (string)loja[c]));

            // An old address turned off does not come back with the client.
            var antigo = Cadastro.Salvar(new WellaNix.Global.Endereco { Logradouro = "Rua Velha", Numero = "1", CEP = "01001000", IdCidade = cidade.Id, IdTipoEndereco = 4103, IdEmpresa = empresa.Id });
            // A second address is linked, then turned off in its own context and saved before the
            // read.
            var vinculo = Cadastro.Salvar(new WellaNix.Clientes.ClienteEndereco { IdCliente = gravado.Id, IdEndereco = antigo.Id });
            using (var contexto = new SydeRo.Context())
            {
                contexto.ClienteEnderecos.Single(ce => ce.Id == vinculo.Id).Ativo = false;
                contexto.SaveChanges();
            }
            // Only the active link comes back, so the list has one entry, Rua A.
            Assert.Equal("Rua A", Assert.Single(servico.SelectClienteUpdate(gravado.Id).Data.ListaClienteEndereco).Endereco.Logradouro);
        }

        [Fact]
        public void ACidadeDesconhecidaDesfazOClienteInteiro()
        {
            var empresa = Cadastro.Empresa();
            // This city name is unique and was never saved, so the address lookup fails.
            var cliente = NovoCliente(empresa.Id, Cadastro.Unico("Cidade "), "ZT");
            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");

            var retorno = servico.InsertCliente(cliente);

            // The failed insert reports the generic error. No client of that name is left, so the
            // client row was undone along with the address.
            Assert.False(retorno.Sucesso);
            Assert.Equal("Erro ao incluir Cliente", retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
                Assert.False(contexto.Cliente.Any(c => c.Nome == cliente.Nome));
        }
    }
}
