/*
 * Builds in the constructor one agenda day of the executor with two planned tasks of a client's
 * facilities schedule. One is answered with a photo, the other is justified instead. The executor
 * reports to the supervisor, so the facts mostly query as the supervisor over today and still see
 * the executor's work. xUnit makes a new instance per fact, so every test gets this scene anew and
 * only reads it. The assertions read the result tables through Tabela.Linhas and Cena.Numeros,
 * comparing how each report treats the answered task against the justified one.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.EPIs;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The facilities schedule reports over SOAP, on one agenda day of the executor with two tasks of
    /// a building's schedule, one answered (42.5 of 50 metres, with a photo) and one justified: the
    /// summary and its extraction, the answers for the client, the facilities report, the task
    /// counters with the list, pending approvals and photos, the metres and the task agenda.
    /// </summary>
    [Collection("Servidor")]
    public class CronogramaTests
    {
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;
        /// <summary>
        /// Kept from the constructor for the ids and names the facts compare against.
        /// </summary>
        readonly FacilitiesCronograma cronograma;
        readonly FacilitiesCronogramaTarefas limpar, regar;
        readonly RespostaFacilitiesCronogramaTarefas resposta;
        readonly AmbienteLocalizacaoFacilities hall;

        public CronogramaTests(ServidorFixture servidor)
        {
            // Makes the supervisor the executor's superior from today, which lets queries made as
            // the supervisor see the executor's tasks.
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = cena.Executor.Id, IdSuperior = cena.Supervisor.Id, DataInicio = hoje });
            cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = cena.Cliente.Id, IdEmpresa = cena.Empresa.Id });
            var predio = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Torre A", IdEmpresa = cena.Empresa.Id });
            hall = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = "Hall", IdLocalizacaoFacilities = predio.Id });
            limpar = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar hall", Metragem = 50, IdAmbienteLocalizacaoFacilities = hall.Id });
            // This task has no room, so its Ambiente column comes back empty.
            regar = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Regar plantas", Metragem = 10 });
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = cena.Executor.Id, DataReferencia = hoje, IdTipoFuncionalidade = 910 });
            // Both tasks are planned on the same agenda, in order 1 and 2.
            var planejada = Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = limpar.Id, IdAgenda = agenda.Id, Ordem = 1, HorarioInicio = "08:00", IdTipoAgendaRoteiro = 8800 });
            Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = regar.Id, IdAgenda = agenda.Id, Ordem = 2, HorarioInicio = "23:59", IdTipoAgendaRoteiro = 8800 });
            // Only the hall task is answered, and the answer links to its planned entry through
            // IdFacilitiesCronogramaTarefaAgenda. Its GUID is the key the photo below refers to.
            resposta = Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = limpar.Id, IdUsuario = cena.Executor.Id, IdCliente = cena.Cliente.Id, IdEmpresa = cena.Empresa.Id,
                GUID = Guid.NewGuid().ToString(), IdTipoRealizacao = 9401, Metragem = 42.5m, DataInicio = hoje.AddHours(8), DataTermino = hoje.AddHours(9), IdFacilitiesCronogramaTarefaAgenda = planejada.Id,
            });
            // The photo points to the answer through TabelaPrimeiroNivelGUID, which is how the
            // extraction and photo queries reach it.
            Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = resposta.GUID, ObjetoGUID = Guid.NewGuid().ToString(), Imagem = "hall.jpg", IdArea = 800, IdFuncionalidade = 938 });
            // The watering task is justified on the same agenda instead of answered.
            Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdFacilitiesCronogramaTarefas = regar.Id, Justificativa = "Sem água", IdStatus = 6400 });
        }

        [Fact]
        public void ResumoEExtracaoDoCronograma()
        {
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var resumo = s.SelectRelatorioCronogramaSintetico(e, u, null, null, new[] { cena.Cliente.Id }, hoje, hoje, null);
            Assert.True(resumo.Sucesso, resumo.Mensagem);
            // 2 planned, 1 done, 50 percent: one of the two tasks was answered.
            Assert.Equal(new[] { cronograma.Nome + " 2 1 50" }, Tabela.Linhas(resumo.Data, "Cronograma", "Planejadas", "Realizadas", "Percentual"));
            // Filtering by company id e + 1 leaves no schedule.
            Assert.Empty(Tabela.Linhas(s.SelectRelatorioCronogramaSintetico(e, u, null, null, null, hoje, hoje, new[] { e + 1 }).Data, "Cronograma"));
            var extracao = s.SelectRelatorioCronogramaSinteticoExtracao(e, u, null, new[] { cena.Executor.Id }, null, hoje, hoje, new[] { e });
            Assert.True(extracao.Sucesso, extracao.Mensagem);
            // Each task is marked as done or not done. The answered task's image column ends with
            // the stored file name.
            Assert.Equal(new[] { "Limpar hall Sim", "Regar plantas Não" }, Tabela.Linhas(extracao.Data, "Tarefa", "Realizada"));
            Assert.EndsWith("hall.jpg", Tabela.Linhas(extracao.Data, "Imagem")[0]);
            var externo = s.SelectRelatorioCronogramaExterno(e, u, null, null, null, hoje, hoje);
            Assert.True(externo.Sucesso, externo.Mensagem);
            // The external report lists only the answered task, with the user who answered it.
            Assert.Equal(new[] { "Limpar hall " + cena.Executor.Nome }, Tabela.Linhas(externo.Data, "Tarefa", "Usuario"));
        }

        [Fact]
        public void RelatorioFacilitiesEContadoresDasTarefas()
        {
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var facilities = s.SelectRelatorioFacilitieCronograma(e, u, null, null, null, null, null, null, null, hoje, hoje, null);
            Assert.True(facilities.Sucesso, facilities.Mensagem);
            // The watering row has two spaces because its Ambiente is empty. The room filter then
            // keeps only the hall task.
            Assert.Equal(new[] { "Limpar hall Hall Realizado", "Regar plantas  Pendente" }, Tabela.Linhas(facilities.Data, "Tarefa", "Ambiente", "Status"));
            Assert.Equal(new[] { "Limpar hall" }, Tabela.Linhas(s.SelectRelatorioFacilitieCronograma(e, u, null, null, null, null, null, new[] { hall.Id }, null, hoje, hoje, null).Data, "Tarefa"));

            var contadores = s.SelectContadoresTarefasFacilities(e, u, null, null, hoje, hoje, null, null, null, null, null, null, null);
            Assert.True(contadores.Sucesso, contadores.Mensagem);
            // 2 tasks with 1 done, 1 pending and 1 justified. The justified task therefore also
            // counts as pending.
            Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { contadores.Data.Total, contadores.Data.Realizado, contadores.Data.Pendente, contadores.Data.Justificado });
            // A user id that matches no one gives a zero total.
            Assert.Equal(0, s.SelectContadoresTarefasFacilities(e, cena.Executor.Id + 100000, null, null, hoje, hoje, null, null, null, null, null, null, null).Data.Total);
            var lista = s.SelectRespostaFacilitiesCronogramaTarefaListagem(e, u, null, null, hoje, hoje, null, null, 0, null, null, null, null);
            Assert.True(lista.Sucesso, lista.Mensagem);
            // Status comes back as a number: 2 for the answered task and 1 for the justified one.
            Assert.Equal(new[] { "Limpar hall 2", "Regar plantas 1" }, lista.Data.Select(t => t.Tarefa + " " + t.Status));
            Assert.Equal(1, s.SelectRespostaFacilitiesCronogramaTarefaNotificacao(e).Data);
            // Photos are looked up by the answer's id and reached through its GUID.
            var fotos = s.SelectFotosRespostaCronograma(resposta.Id, e);
            Assert.True(fotos.Sucesso, fotos.Mensagem);
            Assert.EndsWith("hall.jpg", Assert.Single(fotos.Data).Imagem);
        }

        [Fact]
        public void MetragemEAgendaDeTarefas()
        {
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var metragem = s.SelectRelatorioMetragem(e, u, null, null, new[] { cena.Cliente.Id }, null, hoje, hoje);
            Assert.True(metragem.Sucesso, metragem.Mensagem);
            // The hall task's planned 50 m against the 42.5 m answered, read from the first row of
            // each column.
            Assert.Equal(new[] { 50m, 42.5m }, new[] { Cena.Numeros(metragem.Data, "MetragemPrevista")[0], Cena.Numeros(metragem.Data, "MetragemRealizada")[0] });
            // Filtered to the supervisor's own id, who has no tasks, the Selrozo report has no
            // rows.
            var selrozo = s.SelectRelatorioMetragemSelrozo(e, u, null, null, null, new[] { u }, hoje, hoje);
            Assert.True(selrozo.Sucesso, selrozo.Mensagem);
            Assert.Empty(Tabela.Linhas(selrozo.Data, "Tarefa"));
            var agenda = s.SelectRelatorioAnaliticoAgendaTarefas(e, hoje, hoje, new[] { cena.Executor.Id });
            Assert.True(agenda.Sucesso, agenda.Mensagem);
            // The answered task has no justification, so its row ends in a space.
            Assert.Equal(new[] { "Limpar hall Realizada ", "Regar plantas Justificada Sem água" }, Tabela.Linhas(agenda.Data, "Tarefa", "Situacao", "Justificativa"));
        }
    }
}
