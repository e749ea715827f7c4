/*
 * Checks the outside look-ups behind client addresses. The CEP and CNPJ tests call the app's JSON
 * endpoints with one known value and one unknown value, and compare the fields or the fixed error
 * message. The geocoding tests first save the state and city the address names, then send a client
 * or a school whose address has no coordinates. They expect the stored row to get coordinates
 * matching the expected values to four decimal places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririRex.Web.Global;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Clientes;
using QualeMex.Global;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// Client addresses from the outside look-ups: the app's BuscaCEP (ViaCEP) and
    /// SelectConsultaReceita (the CNPJ registry) on ServiceAppResposta over JSON, and the web front
    /// end's InsertCliente and AlterarCliente (ServiceWebGlobal over SOAP), which ask for the
    /// coordinates of an address that comes without them (geocoding), as a school's InsertEscola
    /// (ServiceWebSports over SOAP) does.
    /// </summary>
    [Collection("Servidor")]
    public class EnderecoTests
    {
        /// <summary>
        /// The fixture only ties the class to the shared server collection; nothing is kept from
        /// it.
        /// </summary>
        public EnderecoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCepTrazOEnderecoEODesconhecidoEInvalido()
        {
            // The CEP is sent as eight digits with no hyphen.
            var achado = ApisExternas.App("ServiceAppResposta.svc/BuscaCEP?CEP=01310200");
            var desconhecido = ApisExternas.App("ServiceAppResposta.svc/BuscaCEP?CEP=99999999");

            Assert.True((bool)achado["Sucesso"], (string)achado["Mensagem"]);
            Assert.Equal("Avenida Paulista", (string)achado["Data"]["Logradouro"]);
            Assert.Equal("Bela Vista", (string)achado["Data"]["Bairro"]);
            Assert.Equal("São Paulo", (string)achado["Data"]["Localidade"]);
            Assert.Equal("SP", (string)achado["Data"]["UF"]);
            Assert.False((bool)desconhecido["Sucesso"]);
            // An unknown CEP gives Sucesso false with this fixed message.
            Assert.Equal("CEP Inválido ou não encontrado!", (string)desconhecido["Mensagem"]);
        }

        [Fact]
        public void OCnpjTrazAEmpresaSemAcentoNaCidadeEODesconhecidoDaErro()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "senha");

            // The document is sent with 13 digits and must come back as a 14-digit CNPJ with a
            // leading zero.
            var achado = ApisExternas.App("ServiceAppResposta.svc/SelectConsultaReceita?IdUsuario=" + usuario.Id + "&Documento=4123456000190");
            var desconhecido = ApisExternas.App("ServiceAppResposta.svc/SelectConsultaReceita?IdUsuario=" + usuario.Id + "&Documento=99999999000199");

            Assert.True((bool)achado["Sucesso"], (string)achado["Mensagem"]);
            Assert.Equal("Distribuidora Modelo Atlântica Ltda", (string)achado["Data"]["RazaoSocial"]);
            Assert.Equal("Modelo Atlântica", (string)achado["Data"]["Nome"]);
            Assert.Equal("04123456000190", (string)achado["Data"]["CNPJ"]);
            Assert.Equal("Avenida Atlântica", (string)achado["Data"]["Logradouro"]);
            Assert.Equal("Rio de Janeiro", (string)achado["Data"]["Cidade"]);
            Assert.Equal("RJ", (string)achado["Data"]["UF"]);
            Assert.False((bool)desconhecido["Sucesso"]);
            // An unknown CNPJ gives Sucesso false with this fixed message.
            Assert.Equal("Ocorreu um erro ao consultar a Receita!", (string)desconhecido["Mensagem"]);
        }

        [Fact]
        public void OClienteSemCoordenadasGanhaAsDoEndereco()
        {
            var empresa = Cadastro.Empresa();
            // The state and city are saved before the client, since the address names them by city
            // name and UF.
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Paraná", UF = "PR" });
            Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "Curitiba", IdEstado = estado.Id });
            // Neither the client nor its address sets Latitude or Longitude, so any coordinates
            // stored must come from geocoding.
            var cliente = new ClienteCadastroDTO
            {
                IdEmpresa = empresa.Id, Nome = Cadastro.Unico("Mercearia "), RazaoSocial = "Mercearia Ltda", CNPJ = "12.345.678/0001-95",
                Endereco = new EnderecoDTO { Logradouro = "Rua XV de Novembro", Numero = "700", Bairro = "Centro", CEP = "80010-000", Cidade = "Curitiba", UF = "PR", IdEmpresa = empresa.Id }
            };

            var servico = Soap.Canal<IServiceWebGlobal>("ServiceWebGlobal.svc");
            var retorno = servico.InsertCliente(cliente);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var gravado = contexto.Cliente.Single(c => c.Nome == cliente.Nome);
                // With precision 4, both values are rounded to four decimal places before
                // comparing, so a stored -25.42961 would pass.
                Assert.Equal(-25.4296, gravado.Latitude, 4);
                Assert.Equal(-49.2713, gravado.Longitude, 4);
                // The client must end with exactly one address link, and that address also gets
                // the coordinates.
                var endereco = contexto.ClienteEnderecos.Where(ce => ce.IdCliente == gravado.Id).Select(ce => ce.Endereco).Single();
                Assert.Equal(-25.4296, endereco.Latitude, 4);
                // Setting the Id makes AlterarCliente edit the client just inserted.
                cliente.Id = gravado.Id;
            }

            // An edit that moves the client to an address without coordinates geocodes it again.
            var rio = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Rio de Janeiro", UF = "RJ" });
            Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "Rio de Janeiro", IdEstado = rio.Id });
            cliente.Endereco = new EnderecoDTO { Logradouro = "Avenida Atlântica", Numero = "1702", Bairro = "Copacabana", CEP = "22021-001", Cidade = "Rio de Janeiro", UF = "RJ", IdEmpresa = empresa.Id };
            // The new address again carries no coordinates.
            retorno = servico.AlterarCliente(cliente);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var alterado = contexto.Cliente.Find(cliente.Id);
                // The new coordinates must replace the old ones, to four decimal places.
                Assert.Equal(-22.968, alterado.Latitude, 4);
                Assert.Equal(-43.182, alterado.Longitude, 4);
            }
        }

        [Fact]
        public void AEscolaSemCoordenadasGanhaAsDoEndereco()
        {
            var empresa = Cadastro.Empresa();
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Rio de Janeiro", UF = "RJ" });
            Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "Rio de Janeiro", IdEstado = estado.Id });
            // The school's address sits in ListaClienteEndereco and, unlike the client's address,
            // sets no IdEmpresa.
            var escola = new QualeMex.Sports.EscolaDTO
            {
                Nome = Cadastro.Unico("Escola "), RazaoSocial = "Escola Ltda", CNPJ = "11.222.333/0001-81", IdEmpresa = empresa.Id,
                ListaClienteEndereco = new List<ClienteEnderecoDTO> { new ClienteEnderecoDTO { Endereco = new EnderecoDTO { Logradouro = "Avenida Atlântica", Numero = "1702", Bairro = "Copacabana", CEP = "22021-001", Cidade = "Rio de Janeiro", UF = "RJ" } } },
            };

            var retorno = Soap.Canal<BririRex.Web.Sports.IServiceWebSports>("ServiceWebSports.svc").InsertEscola(escola);

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                // The school is stored as a row in the Cliente table, found by its unique name.
                var gravada = contexto.Cliente.Single(c => c.Nome == escola.Nome);
                Assert.Equal(-22.968, gravada.Latitude, 4);
                Assert.Equal(-43.182, gravada.Longitude, 4);
            }
        }
    }
}
