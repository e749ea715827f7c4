/*
 * Checks the week and month agenda of the web service over SOAP. Each test builds its own company,
 * users, clients and agenda days through Cadastro, so tests do not see each other's data. The
 * tests then call the service and assert on what it returns or, for schedule tasks, on the rows
 * read straight from the context. Dates are counted from a fixed Monday, so every expected day in
 * the assertions is that Monday plus a whole number of days.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The week agenda of ServiceWebGlobal over SOAP: SelectDiaMesAgenda (week or month days), SelectDiaSemanaRoteiro,
    /// SelectAgendaCarteiraCliente with DuplicaAgendaSemana and RemoveAgendaSemana (client visits), and
    /// DuplicaAgendaSemanaCronograma with CopiarAgendaSemanaCronograma (schedule tasks).
    /// </summary>
    [Collection("Servidor")]
    public class AgendaSemanaTests
    {
        /// <summary>
        /// xUnit creates the collection's fixture before any test here and passes the same instance
        /// to every class in the "Servidor" collection; the constructor only needs to take it, not
        /// keep it.
        /// </summary>
        public AgendaSemanaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// 1 March 2021 is a Monday, so AddDays(-1) is the Sunday that starts its week and
        /// AddDays(6) is the following Sunday.
        /// </summary>
        static readonly DateTime Segunda = new DateTime(2021, 3, 1);

        [Fact]
        public void OsDiasDaSemanaEDoMesVoltamEmOrdem()
        {
            var servico = Web.Servico;

            // Wednesday 3 March with 1 gives the Sunday-to-Saturday week around it: 28 Feb, then 1
            // to 6 Mar. The Id is the day of the month, so it wraps from 28 to 1, and Nome is the
            // full dd/MM/yyyy date.
            var semana = Web.Dados(servico.SelectDiaMesAgenda(new DateTime(2021, 3, 3), 1));
            Assert.Equal(new[] { 28, 1, 2, 3, 4, 5, 6 }, semana.Select(d => d.Id));
            Assert.Equal("28/02/2021", semana[0].Nome);
            // With 0 the same date gives every day of its month, 31 for March.
            Assert.Equal(31, Web.Dados(servico.SelectDiaMesAgenda(new DateTime(2021, 3, 3), 0)).Count);
            // The names start on Sunday even though a Monday is passed in.
            Assert.Equal(new[] { "Domingo", "Segunda", "Terca", "Quarta", "Quinta", "Sexta", "Sabado" }, Web.Dados(servico.SelectDiaSemanaRoteiro(Segunda, 0)).Select(d => d.Nome));
        }

        [Fact]
        public void AsVisitasDaSemanaSaoDuplicadasParaASeguinteERemovidas()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Cliente "), IdEmpresa = empresa.Id });
            var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            var dia = Cadastro.Salvar(new Agenda { DataReferencia = Segunda, IdUsuario = usuario.Id, IdTipoFuncionalidade = 910 });
            Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = dia.Id, OrdemVisita = 1, IdTipoAgendaRoteiro = Web.Valor() });
            var servico = Web.Servico;

            // The range runs from Sunday 28 Feb to Saturday 6 Mar, which covers the Monday visit,
            // and that week is copied to the next one.
            Assert.Equal("Agenda duplicada com sucesso!", servico.DuplicaAgendaSemana(usuario.Id, Segunda.AddDays(-1), Segunda.AddDays(5)).Mensagem);
            // A second duplicate of the same week also succeeds, yet only two visits are expected
            // below, so repeating it adds no third copy on 8 March.
            Assert.True(servico.DuplicaAgendaSemana(usuario.Id, Segunda.AddDays(-1), Segunda.AddDays(5)).Sucesso);

            var visitas = Web.Dados(servico.SelectAgendaCarteiraCliente(usuario.Id, Segunda));
            Assert.Equal(new[] { "01/03", "08/03" }, visitas.Select(v => v.DiaMes));
            Assert.All(visitas, v => Assert.Equal(cliente.Nome, v.Cliente));

            // The range from Sunday 7 Mar to Saturday 13 Mar holds only the copied week, so only
            // the visit of 1 March is left.
            Assert.Equal("Agenda removida com sucesso!", servico.RemoveAgendaSemana(usuario.Id, Segunda.AddDays(6), Segunda.AddDays(12)).Mensagem);
            Assert.Equal(Segunda, Assert.Single(Web.Dados(servico.SelectAgendaCarteiraCliente(usuario.Id, Segunda))).DataReferencia);
        }

        [Fact]
        public void AsTarefasDoCronogramaSaoDuplicadasECopiadasParaOutroUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var colega = Cadastro.Usuario(empresa, "s");
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Limpeza", IdCliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "C", IdEmpresa = empresa.Id }).Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Hall" });
            var dia = Cadastro.Salvar(new Agenda { DataReferencia = Segunda, IdUsuario = usuario.Id, IdTipoFuncionalidade = 910 });
            Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = tarefa.Id, IdAgenda = dia.Id, Ordem = 1, HorarioInicio = "08:00", IdTipoAgendaRoteiro = Web.Valor() });
            var servico = Web.Servico;

            // The task on Monday 1 March is copied to Monday 8 March.
            Assert.True(servico.DuplicaAgendaSemanaCronograma(usuario.Id, Segunda, Segunda.AddDays(6)).Sucesso);
            // The two weeks from 1 to 14 March now hold both task days, so the colleague gets one
            // on 1 March and one on 8 March.
            Assert.True(servico.CopiarAgendaSemanaCronograma(usuario.Id, new[] { colega.Id }, Segunda, Segunda.AddDays(13)).Sucesso);

            using (var contexto = new SydeRo.Context())
            {
                // The order is by user and then date. The expected list assumes the user created
                // first has the smaller id.
                var tarefas = (from t in contexto.Set<FacilitiesCronogramaTarefasAgenda>()
                               join a in contexto.Set<Agenda>() on t.IdAgenda equals a.Id
                               where t.IdFacilitiesCronogramaTarefas == tarefa.Id
                               orderby a.IdUsuario, a.DataReferencia
                               select new { a.IdUsuario, a.DataReferencia, t.HorarioInicio }).ToList();
                Assert.Equal(new[] { usuario.Id, usuario.Id, colega.Id, colega.Id }, tarefas.Select(t => t.IdUsuario));
                Assert.Equal(new[] { Segunda, Segunda.AddDays(7), Segunda, Segunda.AddDays(7) }, tarefas.Select(t => t.DataReferencia));
                Assert.All(tarefas, t => Assert.Equal("08:00", t.HorarioInicio));
            }
        }
    }
}
