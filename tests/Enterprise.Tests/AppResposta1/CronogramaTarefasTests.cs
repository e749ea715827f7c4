/*
 * Checks the schedule-task endpoints a manager reads for the team. A subordinate's schedule on a
 * wallet building has two tasks, and only the first is linked to a form. Both tasks are booked on
 * yesterday's agenda, but only the first gets an answer with one photo. Over yesterday to today,
 * the listing shows the two tasks with different statuses and colours. The status filter narrows
 * the listing to the unanswered task. The photo listing joins the image to its indicator, task, QR
 * code and client.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.EPIs;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Schedule tasks in the app: the forms of the user's tasks, the status tabs, the listing of
    /// the team's scheduled tasks with their status and colour, filtered by status, and the
    /// photos of an answer (FacilitiesCronogramaTarefaFormularioBusiness,
    /// FacilitiesCronogramaBusiness, RelatorioBusiness, their repositories and procedures).
    /// </summary>
    [Collection("Servidor")]
    public class CronogramaTarefasTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public CronogramaTarefasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsTarefasDaEquipeComStatusFormulariosEFotos()
        {
            // The manager queries, while the subordinate owns the schedule, agenda and answer, so
            // the listing has to reach the team.
            var gestor = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            var zelador = App.Subordinado(gestor, "Zelador");
            var predio = App.ClienteDaCarteira(zelador, "Edifício Sol");
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Limpeza", IdCliente = predio.Id, IdEmpresa = empresa, IdUsuario = zelador.Id });
            var hall = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar hall", QRCode = "QR1", Metragem = 40, Tipo = "Diária" });
            // Second task with no form and no answer; it supplies the other status.
            var vidros = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Limpar vidros" });
            var formulario = App.FormularioDoCargo(cargo, "Checklist");
            var link = Cadastro.Salvar(new FacilitiesCronogramaTarefaFormulario { IdFacilitiesCronogramaTarefa = hall.Id, IdFormulario = formulario.Id });
            var ontem = Cadastro.Salvar(new Agenda { IdUsuario = zelador.Id, DataReferencia = DateTime.Today.AddDays(-1), IdTipoFuncionalidade = 910 });
            var feita = Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = hall.Id, IdAgenda = ontem.Id, HorarioInicio = "08:00", HorarioTermino = "09:00", IdTipoAgendaRoteiro = 8800 });
            Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = vidros.Id, IdAgenda = ontem.Id, HorarioInicio = "10:00", HorarioTermino = "11:00", IdTipoAgendaRoteiro = 8800 });
            var guid = Guid.NewGuid().ToString();
            // The answer gets a fresh GUID; the photo below points to it through
            // TabelaPrimeiroNivelGUID, which is the only link between photo and answer.
            var resposta = Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = hall.Id, IdFacilitiesCronogramaTarefaAgenda = feita.Id, IdUsuario = zelador.Id, IdCliente = predio.Id, IdEmpresa = empresa, GUID = guid, IdTipoRealizacao = 9401, DataInicio = DateTime.Today.AddDays(-1).AddHours(8) });
            var indicador = Cadastro.Salvar(new TipoIndicador { Nome = "Antes" });
            var foto = Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = guid, ObjetoGUID = Guid.NewGuid().ToString(), Imagem = "hall.jpg", Observacao = "Piso", IdTipoIndicador = indicador.Id, IdArea = 1, IdFuncionalidade = 933 });
            // Period from yesterday to today for the manager, with IdUsuario=0 and Status left
            // open; each call appends its status value.
            var periodo = "?IdEmpresa=" + empresa + "&IdUsuarioLogado=" + gestor.Id + "&IdUsuario=0&DataInicio=" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "&DataTermino=" + DateTime.Today.ToString("yyyy-MM-dd") + "&Status=";

            Assert.Equal(formulario.Id, (int)Assert.Single(App.Lista("SelectFacilitiesCronogramaFormulario?IdEmpresa=" + empresa + "&IdUsuario=" + zelador.Id))["IdFormulario"]);
            // The row's Id is the task-form link, not the form.
            Assert.Equal(link.Id, (int)App.Lista("SelectFacilitiesCronogramaFormulario?IdEmpresa=" + empresa + "&IdUsuario=" + zelador.Id)[0]["Id"]);

            var tabs = App.Lista("SelectTabsStatusTarefas");
            // Six tabs with status ids 0 to 5 in order; the third tab's colour matches the
            // answered task's colour.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, tabs.Select(t => (int)t["IdTipoStatusTarefa"]));
            Assert.Equal("#60a917", (string)tabs[2]["Cor"]);

            var tarefas = App.Lista("SelectRespostaFacilitiesCronogramaTarefaListagem" + periodo + "0");
            Assert.Equal(new[] { "Limpar hall", "Limpar vidros" }, tarefas.Select(t => (string)t["Tarefa"]));
            // The answered task reads status 2 and the unanswered one reads 4, each with its own
            // colour.
            Assert.Equal(new[] { 2, 4 }, tarefas.Select(t => (int)t["Status"]));
            Assert.Equal(new[] { "#60a917", "#ce352c" }, tarefas.Select(t => (string)t["Cor"]));
            Assert.Equal(resposta.Id, (int)tarefas[0]["IdRespostaFacilitiesCronogramaTarefa"]);
            Assert.Equal(zelador.Nome, (string)tarefas[0]["Usuario"]);
            // HorarioTarefa comes from the booking's start time.
            Assert.Equal("08:00", (string)tarefas[0]["HorarioTarefa"]);
            // Filtering by 4 leaves only the unanswered task.
            Assert.Equal(vidros.Id, (int)Assert.Single(App.Lista("SelectRespostaFacilitiesCronogramaTarefaListagem" + periodo + "4"))["IdFacilitiesCronogramaTarefa"]);

            var lida = Assert.Single(App.Lista("SelectFotosRespostaCronograma?IdRespostaTarefa=" + resposta.Id));
            Assert.Equal(foto.Id, (int)lida["Id"]);
            Assert.EndsWith("hall.jpg", (string)lida["Imagem"]);
            Assert.Equal("Antes", (string)lida["Indicador"]);
            Assert.Equal("Limpar hall", (string)lida["Tarefa"]);
            Assert.Equal("QR1", (string)lida["QRCode"]);
            Assert.Equal("Edifício Sol", (string)lida["Cliente"]);
        }
    }
}
