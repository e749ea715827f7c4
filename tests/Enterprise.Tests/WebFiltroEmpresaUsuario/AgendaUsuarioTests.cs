/*
 * Drives the user agenda through the SOAP service from UsuarioTests.Servico and reads the saved
 * visits back by joining them to the user's agenda for the day. The first test fills a day with
 * two clients, tries a repeat and then removes both visits in two different ways. The second test
 * checks two refusals, each on its own company so that each rule is tested alone.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebFiltroEmpresaUsuario
{
    /// <summary>
    /// ServiceWebUsuario's agenda over SOAP: SalvarAgendaUsuario puts a client on the user's day
    /// (ProcessoAgendaUsuarioBusiness: the wallet link, the day's agenda and the visit), unless the
    /// client is already there, the user is on leave or the company's rule closes the month's agenda;
    /// DesativarUsuarioClienteAgenda and ExcluirUsuarioClienteAgendaFixoDia take the visit off.
    /// </summary>
    [Collection("Servidor")]
    public class AgendaUsuarioTests
    {
        public AgendaUsuarioTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Joins each visit to its Agenda row to filter by user and DataReferencia; ordering by
        /// visit id gives insertion order, which the tests index into.
        /// </summary>
        static UsuarioClienteAgenda[] Visitas(int idUsuario, DateTime dia)
        {
            using (var contexto = new SydeRo.Context())
                return (from v in contexto.UsuarioClienteAgendas
                        join a in contexto.Agendas on v.IdAgenda equals a.Id
                        where a.IdUsuario == idUsuario && a.DataReferencia == dia
                        orderby v.Id
                        select v).ToArray();
        }

        [Fact]
        public void OClienteEntraNaAgendaDoDiaESai()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var outra = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            // A date one week ahead keeps the test independent of today; because DateTime.Today is
            // a midnight value, DataReferencia must match that exact value for Visitas to find the
            // rows.
            var dia = DateTime.Today.AddDays(7);
            var s = UsuarioTests.Servico;

            Assert.Equal("Agenda incluída com sucesso!", s.SalvarAgendaUsuario(usuario.Id, loja.Id, dia, 902, 1, 8800, null).Mensagem);
            Assert.Equal("Agenda incluída com sucesso!", s.SalvarAgendaUsuario(usuario.Id, outra.Id, dia, 902, 2, 8801, null).Mensagem);
            // The repeat asks for order 3 but must not add a third visit; the call still reports
            // Sucesso true and only the message differs.
            var repetida = s.SalvarAgendaUsuario(usuario.Id, loja.Id, dia, 902, 3, 8800, null);

            Assert.True(repetida.Sucesso);
            Assert.Equal("O Cliente selecionado já foi incluído para este dia!", repetida.Mensagem);
            var visitas = Visitas(usuario.Id, dia);
            Assert.Equal(new[] { 1, 2 }, visitas.Select(v => v.OrdemVisita));
            Assert.Equal(new[] { 8800, 8801 }, visitas.Select(v => v.IdTipoAgendaRoteiro));
            // Each visit points at a UsuarioClienteAgenda link by IdUsuarioCliente; resolving that
            // link to IdCliente shows the visits belong to the two clients in call order.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(new[] { loja.Id, outra.Id }, visitas.Select(v => contexto.UsuarioClientes.Find(v.IdUsuarioCliente).IdCliente));

            Assert.True(s.DesativarUsuarioClienteAgenda(visitas[0].Id).Sucesso);
            // Desativar keeps the visit row and clears Ativo, while
            // ExcluirUsuarioClienteAgendaFixoDia deletes the row, so one visit remains and it is
            // the deactivated one.
            Assert.True(s.ExcluirUsuarioClienteAgendaFixoDia(visitas[1].Id).Sucesso);
            var restante = Assert.Single(Visitas(usuario.Id, dia));
            Assert.Equal(visitas[0].Id, restante.Id);
            Assert.False(restante.Ativo);
        }

        [Fact]
        public void OAfastamentoEARegraDoMesRecusamAAgenda()
        {
            var empresa = Cadastro.Empresa();
            var afastado = Cadastro.Usuario(empresa, "s");
            var loja = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var dia = DateTime.Today.AddDays(7);
            // The leave runs from the day before to the day after, so the agenda date falls inside
            // it.
            Cadastro.Salvar(new UsuarioAfastamento { IdUsuario = afastado.Id, DataInicio = dia.AddDays(-1), DataFim = dia.AddDays(1) });
            // The rule goes on a second company with its own user, so the leave cannot be what
            // causes the second refusal.
            var fechada = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(fechada, "s");
            Cadastro.Salvar(new Regra { IdEmpresa = fechada.Id, IdTipoRegra = 2262, Maximo = 1, IdTipoProporcao = 2100 });
            var s = UsuarioTests.Servico;

            var afastamento = s.SalvarAgendaUsuario(afastado.Id, loja.Id, dia, 902, 1, 8800, null);
            var regra = s.SalvarAgendaUsuario(usuario.Id, loja.Id, dia, 902, 1, 8800, null);

            Assert.False(afastamento.Sucesso);
            Assert.Equal("O usuário tem afastamento cadastrado para a data!", afastamento.Mensagem);
            Assert.False(regra.Sucesso);
            // The seeded Regra's Maximo of 1 appears as the day number in the message.
            Assert.Equal("Só é permitido incluir agenda até o dia: 1 do mês atual!", regra.Mensagem);
            Assert.Empty(Visitas(afastado.Id, dia));
            Assert.Empty(Visitas(usuario.Id, dia));
        }
    }
}
