/*
 * Covers the facility schedules of the SOAP service. A schedule is saved for a client and a user,
 * and tasks hang off its id. Selects return the schedule with its task list, by filter or by id. A
 * transfer deactivates the original task and copies it into a schedule of the target user for the
 * same client, creating that schedule when needed. Inserts and transfers return the new task's id
 * in Data. The spreadsheet load builds schedule, task and agenda from one row, and an unknown user
 * code rolls the whole load back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The facility schedules of ServiceWebGlobal over SOAP: InsertUpdateFacilitiesCronograma and
    /// InsertUpdateFacilitiesCronogramaTarefas (with its form), SelectFacilitiesCronograma (schedules with their tasks),
    /// SelectFacilitiesCronogramaPorId, SelectFacilitiesCronogramaTarefasPorId, SelectFacilitiesCronogramaCadastroExtrair,
    /// AtualizaJustificativa, the toggles of tasks and schedules, TransferirFacilitiesCronogramaTarefas (into the
    /// user's schedule, made when missing) and ImportarCargaCronograma (an unknown user undoes the load).
    /// </summary>
    [Collection("Servidor")]
    public class CronogramaTests
    {
        /// <summary>
        /// xUnit injects the "Servidor" collection fixture, so the SOAP host is running. Nothing is
        /// kept from it.
        /// </summary>
        public CronogramaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCronogramaComSuasTarefasVoltaNaListaNaExtracaoEPorId()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre A", IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Limpeza", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var servico = Web.Servico;

            Assert.Equal("Cronograma salvo com sucesso", servico.InsertUpdateFacilitiesCronograma(new FacilitiesCronogramaDTO { Nome = "Térreo", IdCliente = cliente.Id, IdUsuario = usuario.Id, IdEmpresa = empresa.Id }).Mensagem);
            // The filter "torre" matches the client name "Torre A". The new schedule has no tasks
            // yet, and its id is needed to attach one.
            var cronograma = Assert.Single(Web.Dados(servico.SelectFacilitiesCronograma(usuario.Id, empresa.Id, "torre", true)));
            Assert.Empty(cronograma.ListaFacilitiesCronogramaTarefas);
            Assert.Equal("Tarefa salva com sucesso", servico.InsertUpdateFacilitiesCronogramaTarefas(new FacilitiesCronogramaTarefasDTO { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q1", Descricao = "Varrer", Horario = "08:00", IdTipoDiaSemana = 5901, IdFormulario = formulario.Id }).Mensagem);

            // The read by id returns the client and user names joined in, together with the task
            // just added.
            cronograma = Web.Dados(servico.SelectFacilitiesCronogramaPorId(cronograma.Id));
            Assert.Equal(new object[] { "Térreo", "Torre A", usuario.Nome }, new object[] { cronograma.Nome, cronograma.Cliente, cronograma.Usuario });
            var tarefa = Assert.Single(cronograma.ListaFacilitiesCronogramaTarefas);
            Assert.Equal(new object[] { "Varrer", "Q1", "08:00" }, new object[] { tarefa.Descricao, tarefa.QRCode, tarefa.Horario });
            Assert.Equal("A justificativa foi alterada com sucesso!", servico.AtualizaJustificativa(tarefa.Id, "Chuva").Mensagem);
            var lida = Web.Dados(servico.SelectFacilitiesCronogramaTarefasPorId(tarefa.Id));
            // The task read by id reports the schedule user's id as its IdUsuario, alongside the
            // form and the justification just saved.
            Assert.Equal(new object[] { formulario.Id, "Chuva", usuario.Id }, new object[] { lida.IdFormulario, lida.Justificativa, lida.IdUsuario });
            // The export puts out one row per task, joining schedule name, task description and
            // form name.
            var extraida = Assert.Single(Web.Linhas(servico.SelectFacilitiesCronogramaCadastroExtrair(usuario.Id, empresa.Id, null, true)));
            Assert.Equal(new object[] { "Térreo", "Varrer", "Limpeza" }, new[] { extraida["Cronograma"], extraida["Tarefa"], extraida["Formulario"] });

            // Deactivating a task keeps it in the schedule's task list, flagged Ativo false.
            Assert.True(servico.AtivarDesativarFacilitiesCronogramaTarefas(tarefa.Id).Sucesso);
            Assert.False(Web.Dados(servico.SelectFacilitiesCronogramaPorId(cronograma.Id)).ListaFacilitiesCronogramaTarefas[0].Ativo);
            Assert.True(servico.AtivarDesativarFacilitiesCronograma(cronograma.Id).Sucesso);
            // Deactivating the schedule drops it from the active list, even with no text filter.
            Assert.Empty(Web.Dados(servico.SelectFacilitiesCronograma(usuario.Id, empresa.Id, null, true)));
        }

        [Fact]
        public void ATarefaTransferidaVaiParaOCronogramaDoOutroUsuario()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var bia = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id });
            // The schedule and task are saved straight to the database, so the test covers only
            // the transfer call.
            var origem = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = cliente.Id, IdUsuario = ana.Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = origem.Id, QRCode = "Q1", Descricao = "Varrer", Metragem = 10 });

            // The DTO names the task, its current schedule, the target user and the period for the
            // copy.
            var transferida = Web.Servico.TransferirFacilitiesCronogramaTarefas(new FacilitiesCronogramaTarefasDTO { Id = tarefa.Id, IdFacilitiesCronograma = origem.Id, IdUsuario = bia.Id, Periodo = "Manhã" });

            Assert.Equal("Tarefa salva com sucesso", transferida.Mensagem);
            // The original task is not moved: it stays where it was, now inactive.
            Assert.False(Web.Ler<FacilitiesCronogramaTarefas>(tarefa.Id).Ativo);
            using (var contexto = new SydeRo.Context())
            {
                // Single proves the transfer made exactly one schedule for the target user, and
                // that schedule takes the origin's client.
                var destino = contexto.FacilitiesCronogramas.Single(c => c.IdUsuario == bia.Id);
                Assert.Equal(cliente.Id, destino.IdCliente);
                var copia = contexto.FacilitiesCronogramaTarefass.Single(t => t.IdFacilitiesCronograma == destino.Id);
                // The copy keeps QRCode, Descricao and Metragem, takes Periodo from the DTO, and
                // is active.
                Assert.Equal(new object[] { "Q1", "Varrer", 10m, "Manhã", true }, new object[] { copia.QRCode, copia.Descricao, copia.Metragem, copia.Periodo, copia.Ativo });
            }
        }

        [Fact]
        public void ATarefaIncluidaOuTransferidaRespondeComOIdDaTarefa()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var bia = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Limpeza", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var origem = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = cliente.Id, IdUsuario = ana.Id, IdEmpresa = empresa.Id });

            var incluida = Web.Servico.InsertUpdateFacilitiesCronogramaTarefas(new FacilitiesCronogramaTarefasDTO { IdFacilitiesCronograma = origem.Id, QRCode = "Q1", Descricao = "Varrer", Horario = "08:00", IdTipoDiaSemana = 5901, IdFormulario = formulario.Id });
            // The origin schedule holds only the task just inserted, so Single gives its id.
            int idTarefa;
            using (var contexto = new SydeRo.Context())
                idTarefa = contexto.FacilitiesCronogramaTarefass.Single(t => t.IdFacilitiesCronograma == origem.Id).Id;
            var transferida = Web.Servico.TransferirFacilitiesCronogramaTarefas(new FacilitiesCronogramaTarefasDTO { Id = idTarefa, IdFacilitiesCronograma = origem.Id, IdUsuario = bia.Id, Periodo = "Manhã" });

            // Data comes back as an object, hence Convert.ToInt32. For the insert it carries the
            // new task's id.
            Assert.Equal(idTarefa, Convert.ToInt32(incluida.Data));
            using (var contexto = new SydeRo.Context())
            {
                var destino = contexto.FacilitiesCronogramas.Single(c => c.IdUsuario == bia.Id);
                // For the transfer, Data carries the id of the copy in the target schedule, not
                // the original task's id.
                Assert.Equal(contexto.FacilitiesCronogramaTarefass.Single(t => t.IdFacilitiesCronograma == destino.Id).Id, Convert.ToInt32(transferida.Data));
            }
        }

        [Fact]
        public void ACargaDoCronogramaMontaTarefasEAgendaEUmUsuarioDesconhecidoDesfazACarga()
        {
            var empresa = Cadastro.Empresa();
            // The user's code is what the load row uses to find the user.
            var usuario = Cadastro.Usuario(empresa, "s", Cadastro.Unico("U"));
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", Codigo = "T1", IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Limpeza", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            // This single row describes the schedule, one task with its form and time window, and
            // the date that must appear in the agenda.
            var linha = new CargaCronogramaDTO { IdEmpresa = empresa.Id, Codigo_Usuario = usuario.Codigo, Codigo_Cliente = "T1", Nome_Cronograma = "Térreo", Descricao_Tarefa = "Varrer", QRCode_Tarefa = "Q1", Tipo_Tarefa = "Diária", Metragem = 5, Formulario = "Limpeza", Inicio = "08:00", Termino = "09:00", Desvio = "N", Data = new DateTime(2021, 6, 7) };
            var servico = Web.Servico;

            Assert.Equal("Carga realizada com sucesso", servico.ImportarCargaCronograma(new List<CargaCronogramaDTO> { linha }).Mensagem);
            var cronograma = Assert.Single(Web.Dados(servico.SelectFacilitiesCronograma(usuario.Id, empresa.Id, null, true)));
            Assert.Equal("Q1", Assert.Single(cronograma.ListaFacilitiesCronogramaTarefas).QRCode);
            // The agenda of the load date holds one item for the task, and DiaMes is written as
            // day/month.
            var agenda = Assert.Single(Web.Dados(servico.SelectAgendaCronograma(usuario.Id, linha.Data)));
            Assert.Equal(new object[] { "Varrer", "07/06" }, new object[] { agenda.Tarefa, agenda.DiaMes });

            // The user code becomes unknown, and the QR code changes to Q2 so that any task
            // surviving the failed load would be countable.
            linha.Codigo_Usuario = "XX";
            linha.QRCode_Tarefa = "Q2";
            Assert.False(servico.ImportarCargaCronograma(new List<CargaCronogramaDTO> { linha }).Sucesso);
            // The schedule still has only Q1, so nothing from the failed load was kept.
            Assert.Single(Web.Dados(servico.SelectFacilitiesCronogramaPorId(cronograma.Id)).ListaFacilitiesCronogramaTarefas);
        }
    }
}
