/*
 * Checks the report service's justification queries against rows saved directly to the database.
 * The constructor builds one agenda for today owned by the executor, a justification type and a
 * photo on that agenda. Each test then adds justifications of client visits or of schedule tasks
 * and reads them back as the supervisor, over today only. The agenda's single photo is the one
 * both approval lists are expected to return.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The justifications of visits and schedule tasks not done, over SOAP: the report, the count
    /// per user and type, the justified visits or tasks of the chosen users, and those waiting for
    /// approval.
    /// </summary>
    [Collection("Servidor")]
    public class JustificativasTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own scene, agenda and
        /// justification type.
        /// </summary>
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;
        readonly Agenda agenda;
        readonly TipoAgendaJustificativa fechado;

        /// <summary>
        /// The fixture comes through the "Servidor" collection. xUnit shares it among the
        /// collection's classes and does not run their tests in parallel.
        /// </summary>
        public JustificativasTests(ServidorFixture servidor)
        {
            agenda = Cadastro.Salvar(new Agenda { DataReferencia = hoje, IdUsuario = cena.Executor.Id, IdTipoFuncionalidade = 910 });
            fechado = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "Loja fechada", IdEmpresa = cena.Empresa.Id });
            // The photo hangs on the agenda, not on a justification, so both approval lists expect
            // "porta.jpg" beside their pending entry.
            Cadastro.Salvar(new AgendaJustificativaImagem { IdAgenda = agenda.Id, Imagem = "porta.jpg", GUID = Guid.NewGuid().ToString() });
        }

        [Fact]
        public void JustificativasDeVisitasPorUsuarioEAprovacao()
        {
            var outra = cena.NovoCliente();
            foreach (var cliente in new[] { cena.Cliente, outra })
            {
                // Both clients enter the executor's portfolio and today's agenda, so each
                // justification below refers to a planned visit.
                var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = cena.Executor.Id, IdCliente = cliente.Id });
                Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, IdTipoAgendaRoteiro = 8800 });
            }
            // Two justifications share one type. The one kept as pendente has no approver; the
            // other names the supervisor.
            var pendente = Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdCliente = cena.Cliente.Id, Justificativa = "Fechada para reforma", IdTipoAgendaJustificativa = fechado.Id, IdStatus = 6400 });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdCliente = outra.Id, Justificativa = "Sem estoque", IdTipoAgendaJustificativa = fechado.Id, IdStatus = 6402, IdUsuarioAprovador = cena.Supervisor.Id });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var relatorio = s.SelectRelatorioJustificativa(u, e, null, null, null, null, hoje, hoje);
            Assert.True(relatorio.Sucesso, relatorio.Mensagem);
            // Rows are keyed by client name, and ToDictionary throws on a repeated name, so this
            // also asserts one row per client. The pending row has an empty approver, hence the
            // trailing space in "Pendente ".
            var linhas = relatorio.Data.Tables[0].Rows.Cast<System.Data.DataRow>().ToDictionary(r => r["Cliente"].ToString(), r => r["Status"] + " " + r["Aprovador"]);
            Assert.Equal(new[] { "Pendente ", "Aprovado " + cena.Supervisor.Nome }, new[] { linhas[cena.Cliente.Nome], linhas[outra.Nome] });
            var porUsuario = s.SelectUsuarioClienteAgendaJustificativa(u, e, null, null, null, null, hoje, hoje);
            Assert.True(porUsuario.Sucesso, porUsuario.Mensagem);
            // Both justifications share executor and type, so they fold into one row with
            // QtdeAgenda 2. Filtering by the other client alone leaves 1.
            Assert.Equal(new[] { cena.Executor.Nome + " 2 Loja fechada" }, porUsuario.Data.Select(j => j.Usuario + " " + j.QtdeAgenda + " " + j.TipoJustificativa));
            Assert.Equal(1, s.SelectUsuarioClienteAgendaJustificativa(u, e, new[] { outra.Id }, null, null, null, hoje, hoje).Data.Single().QtdeAgenda);
            var visitas = s.SelectUsuarioClienteAgendaJustificativaCliente(new[] { cena.Executor.Id }, hoje, hoje);
            Assert.True(visitas.Sucesso, visitas.Mensagem);
            // The justified visits come back ordered by client name.
            Assert.Equal(new[] { cena.Cliente.Nome, outra.Nome }.OrderBy(n => n), visitas.Data.Select(v => v.Cliente));
            var aprovar = s.SelectAprovarClienteAgendaJustificativa(u, e, null, null, null, null, hoje, hoje);
            Assert.True(aprovar.Sucesso, aprovar.Mensagem);
            // Only the justification still pending is offered for approval; the approved one is
            // left out.
            Assert.Equal(new[] { pendente.Id + " Fechada para reforma porta.jpg" }, aprovar.Data.Select(j => j.Id + " " + j.Justificativa + " " + j.Imagem));
        }

        [Fact]
        public void JustificativasDeTarefasDoCronograma()
        {
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = cena.Cliente.Id, IdEmpresa = cena.Empresa.Id });
            var limpar = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar hall", Horario = "08:00" });
            var regar = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Regar plantas", Horario = "10:00" });
            var pendente = Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdFacilitiesCronogramaTarefas = limpar.Id, Justificativa = "Sem produto", IdTipoAgendaJustificativa = fechado.Id, IdStatus = 6400 });
            Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdFacilitiesCronogramaTarefas = regar.Id, Justificativa = "Chuva", IdTipoAgendaJustificativa = fechado.Id, IdStatus = 6402 });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            // The client filter takes ids as strings here. A client id one above the scene's
            // matches no schedule and empties the list.
            var porUsuario = s.SelectUsuarioCronogramaJustificativa(u, e, new[] { cena.Cliente.Id.ToString() }, null, null, null, hoje, hoje);
            Assert.True(porUsuario.Sucesso, porUsuario.Mensagem);
            // Two tasks justified by the same user and type count as 2 in one row.
            Assert.Equal(new[] { cena.Executor.Nome + " 2 Loja fechada" }, porUsuario.Data.Select(j => j.Usuario + " " + j.QtdeAgenda + " " + j.TipoJustificativa));
            Assert.Empty(s.SelectUsuarioCronogramaJustificativa(u, e, new[] { (cena.Cliente.Id + 1).ToString() }, null, null, null, hoje, hoje).Data);
            var tarefas = s.SelectUsuarioCronogramaAgendaJustificativaTarefa(new[] { cena.Executor.Id }, hoje, hoje);
            Assert.True(tarefas.Sucesso, tarefas.Mensagem);
            // Tasks come back in schedule time order, 08:00 then 10:00.
            Assert.Equal(new[] { "08:00 Limpar hall", "10:00 Regar plantas" }, tarefas.Data.Select(t => t.HorarioTarefa + " " + t.Tarefa));
            var aprovar = s.SelectAprovarCronogramaAgendaJustificativa(u, e, null, null, null, null, hoje, hoje);
            Assert.True(aprovar.Sucesso, aprovar.Mensagem);
            // The approval entry carries the task description along with the agenda's photo.
            Assert.Equal(new[] { pendente.Id + " Limpar hall Sem produto porta.jpg" }, aprovar.Data.Select(j => j.Id + " " + j.Tarefa + " " + j.Justificativa + " " + j.Imagem));
        }
    }
}
