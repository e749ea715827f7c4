/*
 * Saves a client for the IS company and two users linked to it, one on leave from yesterday to
 * tomorrow. It runs CargasIS twice in this process and uses Visitas to count each user's active
 * visits for today to that client. Running it twice checks that the load does not add a visit that
 * already exists.
 */
using System;
using System.Linq;
using BririRex.Integracao.Brasabex;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The IS agenda load, run on ServiceIntegracao.CargasIS as a scheduler would (no client calls
    /// it): each user of the IS company (62) gets today's visit to each client of the portfolio,
    /// once, unless on leave.
    /// </summary>
    [Collection("Servidor")]
    public class AgendaISTests
    {
        public AgendaISTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Joins agenda, agenda visit and user–client link, and counts only active visits on an
        /// agenda for today. The date is compared with midnight, so an agenda stored with a time of
        /// day is not counted.
        /// </summary>
        static int Visitas(int idUsuario, int idCliente)
        {
            using (var contexto = new SydeRo.Context())
                return (from a in contexto.Agendas
                        join ua in contexto.UsuarioClienteAgendas on a.Id equals ua.IdAgenda
                        join uc in contexto.UsuarioClientes on ua.IdUsuarioCliente equals uc.Id
                        where a.IdUsuario == idUsuario && uc.IdCliente == idCliente && a.DataReferencia == DateTime.Today && ua.Ativo
                        select ua.Id).Count();
        }

        [Fact]
        public void CadaUsuarioGanhaAVisitaDoDiaAosClientesDaCarteiraUmaVez()
        {
            var empresa = Registros.EmpresaDeId(62);
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var usuario = Cadastro.Usuario(empresa, "senha");
            var afastado = Cadastro.Usuario(empresa, "senha");
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = afastado.Id, IdCliente = cliente.Id });
            // The leave runs from yesterday to tomorrow, so today falls inside it at any hour of
            // the run.
            Cadastro.Salvar(new UsuarioAfastamento { IdUsuario = afastado.Id, DataInicio = DateTime.Today.AddDays(-1), DataFim = DateTime.Today.AddDays(1) });

            // A second visit from the second run would make the count for the user on duty 2
            // instead of 1.
            new ServiceIntegracao().CargasIS();
            new ServiceIntegracao().CargasIS();

            Assert.Equal(1, Visitas(usuario.Id, cliente.Id));
            Assert.Equal(0, Visitas(afastado.Id, cliente.Id));
        }
    }
}
