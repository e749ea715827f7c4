/*
 * Covers the facilities schedule agenda over SOAP. The first test books tasks for a user's day and
 * checks several rules: a repeat booking is refused, a booking on a leave day is refused, and the
 * day and month views show the tasks in start-time order. It then edits one task's times and
 * deactivates another. The second test copies a day to other days and users, then deletes by day,
 * by week and by month. The third test edits a task justification, deactivates it, and shows that
 * id 0 fails.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The schedule agenda of ServiceWebGlobal over SOAP: SelectTarefasAtivas, SalvarAgendaCronograma (a task already
    /// there at that time is not added again; a day of leave is refused), SelectAgendaCronograma (the month),
    /// SelectAgendaRoteiroCronograma (the day), EditarTarefaAgendaCronograma, DesativarTarefaAgenda,
    /// CopiarCronogramaAgenda, DeletarCronogramaAgendaDia/Semana/Mes and the edit and removal of a task's justification.
    /// </summary>
    [Collection("Servidor")]
    public class AgendaCronogramaTests
    {
        public AgendaCronogramaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ATarefaAgendadaVoltaNoMesENoDiaUmaVezSoENuncaNoAfastamento()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = cliente.Id, IdUsuario = usuario.Id, IdEmpresa = empresa.Id });
            var varrer = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q1", Descricao = "Varrer" });
            var lavar = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q2", Descricao = "Lavar" });
            // An inactive task whose description also contains "Varrer" checks that
            // SelectTarefasAtivas leaves inactive tasks out. The search "varr" therefore returns
            // only the active task, which also shows it ignores case.
            Web.Inativo(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q3", Descricao = "Varrer antiga" });
            // The leave covers days 20 to 25 of the month, and the refused booking below falls on
            // day 21.
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioAfastamento { IdUsuario = usuario.Id, DataInicio = new DateTime(2021, 6, 20), DataFim = new DateTime(2021, 6, 25) });
            var dia = new DateTime(2021, 6, 7);
            var servico = Web.Servico;

            Assert.Equal(varrer.Id, (int)Assert.Single(Web.Linhas(servico.SelectTarefasAtivas(empresa.Id, usuario.Id, "varr", cronograma.Id)))["Id"]);
            // Lavar is saved first at 10:00 and Varrer second at 08:00. The month view still lists
            // Varrer first, so it orders by start time rather than by insertion.
            Assert.Equal("Agenda incluída com sucesso!", servico.SalvarAgendaCronograma(usuario.Id, lavar.Id, dia, 910, 2, 8800, "10:00", "11:00", false).Mensagem);
            Assert.Equal("Agenda incluída com sucesso!", servico.SalvarAgendaCronograma(usuario.Id, varrer.Id, dia, 910, 1, 8800, "08:00", "09:00", false).Mensagem);
            // Booking the same task on the same day at the same time again is refused, and nothing
            // is added, as the month's two rows show.
            Assert.Equal("O Cliente selecionado já foi incluído para este dia!", servico.SalvarAgendaCronograma(usuario.Id, varrer.Id, dia, 910, 1, 8800, "08:00", "09:00", false).Mensagem);
            // Day 21 lies inside the leave, so the booking fails with Sucesso false.
            var afastado = servico.SalvarAgendaCronograma(usuario.Id, varrer.Id, new DateTime(2021, 6, 21), 910, 1, 8800, "08:00", "09:00", false);
            Assert.False(afastado.Sucesso);
            Assert.Equal("O usuário tem afastamento cadastrado para a data!", afastado.Mensagem);

            // Passing day 30 returns the whole month, so both bookings on day 7 are listed.
            var mes = Web.Dados(servico.SelectAgendaCronograma(usuario.Id, new DateTime(2021, 6, 30)));
            Assert.Equal(new[] { "Varrer", "Lavar" }, mes.Select(a => a.Tarefa));
            var roteiro = Web.Linhas(servico.SelectAgendaRoteiroCronograma(empresa.Id, usuario.Id, dia));
            Assert.Equal(new object[] { "Varrer", "Torre", "08:00" }, new[] { roteiro[0]["Tarefa"], roteiro[0]["Cliente"], roteiro[0]["HorarioInicio"] });
            // mes[0] is Varrer, whose times move to 07:00 and 07:30, and mes[1] is Lavar, which is
            // deactivated. The day view then holds a single row ending at 07:30.
            Assert.Equal("A tarefa foi alterada com sucesso!", servico.EditarTarefaAgendaCronograma(mes[0].IdFacilitiesCronogramaTarefasAgenda, "07:00", "07:30").Mensagem);
            Assert.True(servico.DesativarTarefaAgenda(mes[1].IdFacilitiesCronogramaTarefasAgenda).Sucesso);
            roteiro = Web.Linhas(servico.SelectAgendaRoteiroCronograma(empresa.Id, usuario.Id, dia));
            Assert.Equal("07:30", Assert.Single(roteiro)["HorarioTermino"]);
        }

        [Fact]
        public void AAgendaCopiadaParaOutrosDiasEUsuariosSaiPorDiaSemanaEMes()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var bia = Cadastro.Usuario(empresa, "s");
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id }).Id, IdUsuario = ana.Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q1", Descricao = "Varrer" });
            var servico = Web.Servico;
            // Ana starts with one booking on day 7.
            Assert.True(servico.SalvarAgendaCronograma(ana.Id, tarefa.Id, new DateTime(2021, 6, 7), 910, 1, 8800, "08:00", "09:00", false).Sucesso);
            // The helper returns the day numbers booked in the month of the given user, always
            // queried with day 1.
            Func<WellaNix.Usuarios.Usuario, DateTime[]> dias = u => Web.Dados(servico.SelectAgendaCronograma(u.Id, new DateTime(2021, 6, 1))).Select(a => a.DataReferencia).ToArray();

            // Ana's day 7 is copied to days 8, 15 and 29 for both users. Ana keeps day 7 and gets
            // the copies, while Bia gets only the three copies.
            Assert.Equal("Agenda copiada com sucesso!", servico.CopiarCronogramaAgenda(ana.Id, new[] { ana.Id, bia.Id }, "2021-06-07", "2021-06-08,2021-06-15,2021-06-29").Mensagem);
            Assert.Equal(new[] { 7, 8, 15, 29 }, dias(ana).Select(d => d.Day));
            Assert.Equal(new[] { 8, 15, 29 }, dias(bia).Select(d => d.Day));

            Assert.Equal("Agenda do dia removida com sucesso!", servico.DeletarCronogramaAgendaDia(ana.Id, "2021-06-08").Mensagem);
            // Day 17 shares a week with day 15 but not with day 7 or day 29. Removing that week
            // therefore leaves Ana with days 7 and 29.
            Assert.True(servico.DeletarCronogramaAgendaSemana(ana.Id, "2021-06-17").Sucesso);
            Assert.Equal(new[] { 7, 29 }, dias(ana).Select(d => d.Day));
            // Any day of the month removes that month's whole agenda, so Bia ends with none.
            Assert.True(servico.DeletarCronogramaAgendaMes(bia.Id, "2021-06-30").Sucesso);
            Assert.Empty(dias(bia));
        }

        [Fact]
        public void AJustificativaDaTarefaEAlteradaEExcluida()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var tipo = Cadastro.Salvar(new WellaNix.Global.TipoAgendaJustificativa { Nome = "Chuva", IdEmpresa = empresa.Id });
            var agenda = Cadastro.Salvar(new WellaNix.Global.Agenda { IdUsuario = usuario.Id, DataReferencia = DateTime.Today, IdTipoFuncionalidade = 910 });
            var justificativa = Cadastro.Salvar(new WellaNix.Global.AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = usuario.Id, Tarefa = "Varrer", Justificativa = "x", IdTipoAgendaJustificativa = tipo.Id });
            var servico = Web.Servico;

            // The edit sets both the justification text and its kind.
            Assert.Equal("A justificativa foi alterada com sucesso!", servico.EditarAgendaFacilitiesCronogramaTarefasJustificativa(justificativa.Id, "Choveu", tipo.Id).Mensagem);
            Assert.Equal("Choveu", Web.Ler<WellaNix.Global.AgendaFacilitiesCronogramaTarefasJustificativa>(justificativa.Id).Justificativa);
            // Excluir does not delete the row: it stays readable with Ativo false.
            Assert.True(servico.ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(justificativa.Id).Sucesso);
            Assert.False(Web.Ler<WellaNix.Global.AgendaFacilitiesCronogramaTarefasJustificativa>(justificativa.Id).Ativo);
            // Id 0 matches no justification, and the call returns the error message about altering
            // the justification.
            Assert.Equal("Ocorreu um erro ao alterar a justificativa!", servico.ExcluirAgendaFacilitiesCronogramaTarefasJustificativa(0).Mensagem);
        }
    }
}
