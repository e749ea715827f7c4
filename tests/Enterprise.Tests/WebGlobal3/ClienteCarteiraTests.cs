/*
 * Checks the client cadastro, the wallets and the agenda's clients over SOAP. Two helpers create a
 * client and a city. Each test seeds a new company, so list counts only see that test's rows. The
 * wallet tests link users to clients through UsuarioCliente. The agenda test adds an address and a
 * scheduled visit so that the queries can tell a visited client from an unvisited one.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Clientes;
using QualeMex.Global;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The clients of ServiceWebGlobal over SOAP: SelectCadastroCliente and SelectCadastroClienteGeral (lists),
    /// AlterarCliente (a new address linked), and AtivarDesativarCliente; the wallets
    /// (SelectClientePorUsuario, SelectClientePorEmpresa, SelectCarteiraCliente, the autocompletes, SelectComboSegmento);
    /// the agenda's clients (SelectClienteAtivo, SelectClienteAgenda, SelectAgendaRoteiro).
    /// </summary>
    [Collection("Servidor")]
    public class ClienteCarteiraTests
    {
        public ClienteCarteiraTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// The code is "C" plus the name length, so "B Mercado" gets "C9" and "A Distribuidor" gets
        /// "C14". The CNPJ and coordinates are the same for every client.
        /// </summary>
        static Cliente NovoCliente(Empresa empresa, string nome, int tipo = 4000)
        {
            return Cadastro.Salvar(new Cliente { Nome = nome, CNPJ = "11222333000144", Codigo = "C" + nome.Length, IdTipoCliente = tipo, IdEmpresa = empresa.Id, Latitude = -23.5, Longitude = -46.6 });
        }

        /// <summary>
        /// Each call makes a new state with UF "ZC" and a city with a unique name.
        /// </summary>
        static Cidade NovaCidade()
        {
            return Cadastro.Salvar(new Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = Cadastro.Salvar(new Estado { Nome = "Estado", UF = "ZC" }).Id });
        }

        [Fact]
        public void OClienteAlteradoGanhaEnderecoEDesativadoMudaDeLista()
        {
            var empresa = Cadastro.Empresa();
            var cliente = NovoCliente(empresa, "B Mercado");
            NovoCliente(empresa, "A Distribuidor", 4001);
            var cidade = NovaCidade();
            var servico = Web.Servico;

            // Filtering by type 4000 leaves out "A Distribuidor", which was saved with 4001.
            Assert.Equal(cliente.Id, (int)Assert.Single(Web.Linhas(servico.SelectCadastroCliente(empresa.Id, true, null, new[] { 4000 })))["Id"]);
            // The CNPJ and CEP are sent formatted. The address names its city by name and UF, and
            // that city must already exist.
            var alterado = servico.AlterarCliente(new ClienteCadastroDTO
            {
                Id = cliente.Id, Nome = "B Mercado Novo", RazaoSocial = "Mercado SA", CNPJ = "11.222.333/0001-44", IdEmpresa = empresa.Id, Latitude = -23.5, Longitude = -46.6, Logo = "",
                Endereco = new EnderecoDTO { Logradouro = "Rua D", Numero = "4", CEP = "01001-000", Cidade = cidade.Nome, UF = "ZC", Latitude = -23.5, Longitude = -46.6 }
            });

            Assert.Equal("Cliente alterado com sucesso", alterado.Mensagem);
            // The search "Mercado" finds the renamed client, and its row carries the new address's
            // street and city.
            var linhas = Web.Linhas(servico.SelectCadastroClienteGeral(empresa.Id, true, "Mercado"));
            Assert.Equal("B Mercado Novo", Assert.Single(linhas)["Nome"]);
            Assert.Equal("Rua D", linhas[0]["Logradouro"]);
            Assert.Equal(cidade.Nome, linhas[0]["Cidade"]);

            Assert.True(servico.AtivarDesativarCliente(cliente.Id).Sucesso);
            // With the first client now inactive, the active list with an empty search and no type
            // filter holds only "A Distribuidor".
            Assert.Equal("A Distribuidor", Assert.Single(Web.Linhas(servico.SelectCadastroCliente(empresa.Id, true, "", null)))["Nome"]);
            Assert.Single(Web.Linhas(servico.SelectCadastroClienteGeral(empresa.Id, false, null)));
        }

        [Fact]
        public void ACarteiraDoUsuarioTrazSoSeusClientesEOAdministradorVeTodos()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Usuario(empresa, "s");
            var administrador = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Adm", IdTipoCargo = 305, IdEmpresa = empresa.Id });
            // Apart from the promotor's wallet link, this role from today is all that sets the
            // second user apart. The test pairs it with seeing every client.
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = administrador.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today });
            var meu = NovoCliente(empresa, "A Meu");
            NovoCliente(empresa, "B Outro");
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = promotor.Id, IdCliente = meu.Id });
            var segmento = Cadastro.Salvar(new Segmento { Nome = "Varejo", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            Assert.Equal(meu.Id, Assert.Single(Web.Dados(servico.SelectClientePorUsuario(promotor.Id, empresa.Id))).Id);
            Assert.Equal(2, Web.Dados(servico.SelectClientePorUsuario(administrador.Id, empresa.Id)).Count);
            // The names are sorted here, so the service's order is not tested.
            Assert.Equal(new[] { "A Meu", "B Outro" }, Web.Dados(servico.SelectClientePorEmpresa(empresa.Id)).Select(c => c.Nome).OrderBy(n => n));
            Assert.Equal("A Meu", Assert.Single(Web.Dados(servico.SelectCarteiraCliente(empresa.Id, promotor.Id))).Nome);
            // The wallet autocomplete returns a JSON string with one object of Id and Nome for
            // each client in the wallet.
            Assert.Equal("[{\"Id\":" + meu.Id + ",\"Nome\":\"A Meu\"}]", Web.Dados(servico.SelectCarteiraClienteEmpresaAutoComplete(empresa.Id, promotor.Id)));
            Assert.Contains("\"B Outro\"", Web.Dados(servico.SelectClienteEmpresaAutoComplete(empresa.Id)));
            Assert.Contains("\"" + administrador.Nome + "\"", Web.Dados(servico.SelectUsuarioEmpresaAutoComplete(empresa.Id)));
            Assert.Equal(segmento.Id, Assert.Single(Web.Dados(servico.SelectComboSegmento(empresa.Id))).Id);
        }

        [Fact]
        public void OsClientesDaAgendaTrazemAVisitaDoDiaEORoteiro()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var visitado = NovoCliente(empresa, "A Visitado");
            var livre = NovoCliente(empresa, "B Livre");
            // Only the visited client gets an address.
            var endereco = Cadastro.Salvar(new Endereco { Logradouro = "Rua E", IdCidade = NovaCidade().Id, IdTipoEndereco = 4103 });
            Cadastro.Salvar(new ClienteEndereco { IdCliente = visitado.Id, IdEndereco = endereco.Id });
            var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = visitado.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = livre.Id });
            var dia = new DateTime(2021, 7, 6);
            var agenda = Cadastro.Salvar(new Agenda { DataReferencia = dia, IdUsuario = usuario.Id, IdTipoFuncionalidade = 910 });
            Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, OrdemVisita = 3, IdTipoAgendaRoteiro = Web.Valor() });
            var servico = Web.Servico;

            var ativo = Web.Linhas(servico.SelectClienteAtivo(empresa.Id, "Visitado"));
            Assert.Equal("Rua E", Assert.Single(ativo)["Logradouro"]);
            var agendaDia = Web.Linhas(servico.SelectClienteAgenda(empresa.Id, usuario.Id, dia));
            // Both wallet clients are listed, "A Visitado" first with Agendado true and "B Livre"
            // with false.
            Assert.Equal(new object[] { true, false }, Array.ConvertAll(agendaDia, l => l["Agendado"]));
            Assert.Equal(3, (int)agendaDia[0]["OrdemVisita"]);
            var roteiro = Assert.Single(Web.Linhas(servico.SelectAgendaRoteiro(empresa.Id, usuario.Id, dia)));
            Assert.Equal("A Visitado", roteiro["Cliente"]);
            // The next day has no agenda, so the itinerary is empty.
            Assert.Empty(Web.Linhas(servico.SelectAgendaRoteiro(empresa.Id, usuario.Id, dia.AddDays(1))));
        }
    }
}
