/*
 * Checks the facilities dashboards through SOAP. The constructor creates one schedule for a new
 * client, plus a location with two rooms, hall and copa, whose names are unique. The Tarefa helper
 * adds tasks of 50 m² to that schedule. The first test plans two tasks in an executor's agenda,
 * answers one (42.5 m) and justifies the other. The second test gives tasks external-request
 * statuses and reads their shares overall and per room.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The facilities dashboards of ServiceWebGrafico over SOAP: the tasks of a building's schedule
    /// planned in a user's agenda against those answered (users, metres, per task and per user of
    /// the hierarchy), and the external requests per status and per room.
    /// </summary>
    [Collection("Servidor")]
    public class FacilitiesTests
    {
        readonly Visitas v = new Visitas();
        readonly FacilitiesCronograma cronograma;
        readonly AmbienteLocalizacaoFacilities hall, copa;

        public FacilitiesTests(ServidorFixture servidor)
        {
            cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = v.Cliente().Id, IdEmpresa = v.Empresa.Id });
            var local = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Térreo", IdEmpresa = v.Empresa.Id });
            hall = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Hall "), IdLocalizacaoFacilities = local.Id });
            copa = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Copa "), IdLocalizacaoFacilities = local.Id });
        }

        FacilitiesCronogramaTarefas Tarefa(AmbienteLocalizacaoFacilities ambiente, int? status = null)
        {
            // Every task has 50 m² and a unique description, so rows can be matched by
            // description. The status stays null unless given.
            return Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = Cadastro.Unico("Tarefa "), Metragem = 50, IdAmbienteLocalizacaoFacilities = ambiente.Id, IdStatusTarefa = status });
        }

        [Fact]
        public void TarefasPlanejadasNaAgendaContraAsRespondidas()
        {
            var chefe = v.Usuario(EnumTipoCargo.Supervisor);
            var usuario = v.Usuario(EnumTipoCargo.Executor, chefe);
            var dia = Grafico.Hoje;
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            var feita = Tarefa(hall);
            var pendente = Tarefa(copa);
            // Links a task to the agenda as a daily agenda item. The order value sets where the
            // task sits in the agenda.
            FacilitiesCronogramaTarefasAgenda Planejar(FacilitiesCronogramaTarefas t, int ordem) => Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = t.Id, IdAgenda = agenda.Id, Ordem = ordem, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            var planejada = Planejar(feita, 1);
            Planejar(pendente, 2);
            // Only the hall task gets an answer. It is finished with 42.5 m between 8 and 9 h and
            // tied to its agenda item. The copa task gets only a justification.
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = feita.Id, IdUsuario = usuario.Id, IdEmpresa = v.Empresa.Id,
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado, Metragem = 42.5m, DataInicio = dia.AddHours(8), DataTermino = dia.AddHours(9),
                IdFacilitiesCronogramaTarefaAgenda = planejada.Id,
            });
            Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = usuario.Id, IdFacilitiesCronogramaTarefas = pendente.Id, Justificativa = "Sem acesso" });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            var indicadores = canal.SelectIndicadoresFacilitiesDash(e, chefe.Id, null, null, null, null, dia, dia, new[] { cronograma.IdCliente }, null, null);
            Assert.True(indicadores.Sucesso, indicadores.Mensagem);
            Assert.Equal(new[] { 1m, 42.5m }, new[] { indicadores.Data.QtdeUsuarios, indicadores.Data.QtdeMetrosRealizados });
            // Filtering on copa leaves no answer, because the only answer is in the hall, so no
            // user is counted.
            Assert.Equal(0, canal.SelectIndicadoresFacilitiesDash(e, chefe.Id, null, null, null, null, dia, dia, null, new[] { copa.Id }, null).Data.QtdeUsuarios);

            var tarefas = canal.SelectMetaRealFacilities(e, usuario.Id, dia, dia, null);
            Assert.True(tarefas.Sucesso, tarefas.Mensagem);
            // Both tasks were planned, and only the hall task was done. A task filter holding only
            // id 0 empties the list.
            Assert.Equal(new[] { feita.Descricao + " True True", pendente.Descricao + " True False" }, tarefas.Data.Select(t => t.Tarefa + " " + t.Previsto + " " + t.Realizado));
            Assert.Empty(canal.SelectMetaRealFacilities(e, usuario.Id, dia, dia, new[] { 0 }).Data);

            // Expected hierarchy row for the executor: 2 tasks planned, 1 done, 1 / 2 = 50%.
            var linha = usuario.Nome + " 1 2 1 50";
            var hierarquia = canal.SelectMetaRealHierarquiaFacilitiesDash(e, chefe.Id, null, new[] { v.Filial.Id }, null, new[] { cronograma.Id }, dia, dia, null, null, null);
            Assert.True(hierarquia.Sucesso, hierarquia.Mensagem);
            Assert.Equal(new[] { linha }, hierarquia.Data.Select(j => j.Nome + " " + j.Qtde + " " + j.Previsto + " " + j.Realizado + " " + j.Porcentagem));
            // Asked for the supervisor, the subordinates call returns the executor's row. Asked
            // for the executor, who has no one under them, it returns nothing.
            var subordinados = canal.SelectMetaRealHierarquiaFacilitiesDashSubordinados(e, chefe.Id, chefe.Id, null, dia, dia, new[] { e });
            Assert.Equal(new[] { linha }, subordinados.Data.Select(j => j.Nome + " " + j.Qtde + " " + j.Previsto + " " + j.Realizado + " " + j.Porcentagem));
            Assert.Empty(canal.SelectMetaRealHierarquiaFacilitiesDashSubordinados(e, chefe.Id, usuario.Id, null, dia, dia, null).Data);
        }

        [Fact]
        public void SolicitacoesExternasPorStatusEPorCubo()
        {
            Tarefa(hall, (int)EnumStatusSolicitacaoExterna.Atendido);
            Tarefa(hall, (int)EnumStatusSolicitacaoExterna.Pendente);
            Tarefa(copa, (int)EnumStatusSolicitacaoExterna.Atendido);
            Tarefa(copa);
            var canal = Grafico.Canal();
            var hoje = Grafico.Hoje;

            var status = canal.SelectAderenciaSolicitacaoExterna(v.Empresa.Id, 0, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(status.Sucesso, status.Mensagem);
            // The task with a null status is not counted. Of the three with a status, 2 / 3 =
            // 66.67 are Atendido and 1 / 3 = 33.33 are Pendente. InvariantCulture keeps the
            // decimal point a dot.
            Assert.Equal(new[] { "Atendido=66.67", "Pendente=33.33" }, status.Data.Select(s => s.Descricao + "=" + s.Valor.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            var cubos = canal.SelectAderenciaSolicitacaoExternaCubos(v.Empresa.Id, 0, null, null, null, null, null, new[] { cronograma.IdCliente }, null, null, hoje, hoje);
            Assert.True(cubos.Sucesso, cubos.Mensagem);
            // In the hall, 1 of 2 is attended (50). In copa the null-status task is left out, so 1
            // of 1 gives 100.
            Assert.Equal(new[] { 50m, 100m }, new[] { cubos.Data.Single(c => c.Descricao == hall.Descricao).Valor, cubos.Data.Single(c => c.Descricao == copa.Descricao).Valor });
            // A client list holding only id 0 matches no schedule, so the status chart is empty.
            Assert.Empty(canal.SelectAderenciaSolicitacaoExterna(v.Empresa.Id, 0, null, null, null, null, null, new[] { 0 }, null, null, hoje, hoje).Data);
        }
    }
}
