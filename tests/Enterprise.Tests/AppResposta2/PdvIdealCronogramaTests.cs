/*
 * Covers two groups of app reads. The first answers a point-of-sale ideal evaluation, reads its
 * result by the evaluation GUID, then asks for a random GUID to check the failure reply. The
 * second builds facilities schedules, tasks and a today agenda for two stores, with one agenda
 * task from each store. It then reads the first store's schedule, that store's agenda and the
 * offline agenda over all stores.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using Enterprise.Tests.WebGrafico2;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// An ideal point-of-sale evaluation's result by its GUID (SelectAvaliacaoPDVIdeal: found, or no
    /// success for an unknown GUID); and the facilities schedules of a store with their tasks
    /// (SelectFacilitiesCronograma) and the tasks of the user's agenda of today at the store and at
    /// every store (SelectFacilitiesCronogramaAgenda, SelectFacilitiesCronogramaAgendaOffLine).
    /// </summary>
    [Collection("Servidor")]
    public class PdvIdealCronogramaTests
    {
        public PdvIdealCronogramaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OResultadoDoPdvIdealPeloGuid()
        {
            var c = new Campo();
            var visita = c.Visitar(c.V.Cliente(), DateTime.Today);
            c.Responder(visita, EnumTipoFormulario.PDVIdeal, true);
            // The GUID is read back from the evaluation the visit points to, after the answer step
            // has filled it.
            var guid = Campo.Buscar<Avaliacao>(visita.IdAvaliacao).GUID;

            var achado = App.Ler("SelectAvaliacaoPDVIdeal?Id=" + guid);
            var desconhecido = App.Ler("SelectAvaliacaoPDVIdeal?Id=" + Guid.NewGuid());

            // The message is passed so that a failing read shows the server's own reason.
            Assert.True((bool)achado["Sucesso"], (string)achado["Mensagem"]);
            Assert.False((bool)desconhecido["Sucesso"]);
            Assert.Equal("Erro ao retornar resultados da avaliação!", (string)desconhecido["Mensagem"]);
        }

        [Fact]
        public void OCronogramaDaLojaEAsTarefasDaAgendaDeHoje()
        {
            var v = new Visitas();
            var usuario = v.Usuario();
            var loja = v.Cliente();
            var outraLoja = v.Cliente();
            Func<WellaNix.Clientes.Cliente, string, FacilitiesCronograma> cronograma = (cliente, nome) => Cadastro.Salvar(new FacilitiesCronograma { Nome = nome, IdCliente = cliente.Id, Imagem = "planta.png", IdEmpresa = v.Empresa.Id, IdUsuario = usuario.Id });
            var limpeza = cronograma(loja, "Limpeza");
            // Every task shares day type 5901, end time 18:00 and area 20. Only the description
            // and start time vary, and the QR code is Q plus the description.
            Func<FacilitiesCronograma, string, string, FacilitiesCronogramaTarefas> tarefa = (f, descricao, hora) => Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = f.Id, Descricao = descricao, Horario = hora, HorarioTermino = "18:00", IdTipoDiaSemana = 5901, Metragem = 20, QRCode = "Q" + descricao });
            var piso = tarefa(limpeza, "Piso", "08:00");
            // Vidros is saved after Piso but starts earlier, so the expected order, Vidros then
            // Piso, differs from the insertion order.
            tarefa(limpeza, "Vidros", "07:00");
            var outra = tarefa(cronograma(outraLoja, "Outra"), "Pátio", "09:00");
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = DateTime.Today, IdTipoFuncionalidade = 910 });
            Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = piso.Id, IdAgenda = agenda.Id, Ordem = 1, HorarioInicio = "08:10", HorarioTermino = "08:40", IdTipoAgendaRoteiro = 8800 });
            // One agenda of today holds a task from each store. Each entry has its own start and
            // end times, which the agenda read returns in place of the task's Horario.
            Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = outra.Id, IdAgenda = agenda.Id, Ordem = 2, HorarioInicio = "09:00", HorarioTermino = "09:30", IdTipoAgendaRoteiro = 8800 });
            string u = "IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + usuario.Id;

            var lido = Assert.Single(App.Lista("SelectFacilitiesCronograma?" + u + "&IdCliente=" + loja.Id));
            // Imagem comes back as a URL under /arquivos/ rather than as the stored file name.
            Assert.Equal(new[] { limpeza.Id.ToString(), "Limpeza", "http://127.0.0.1:8080/arquivos/planta.png" }, new[] { "Id", "Nome", "Imagem" }.Select(k => (string)lido[k]));
            // Both tasks of Limpeza appear here, whether or not they are in the agenda. DiaSemana
            // is the name the server returns for day type 5901.
            Assert.Equal(new[] { "Vidros 07:00 Segunda", "Piso 08:00 Segunda" }, lido["ListaFacilitiesCronogramaTarefas"].Select(t => t["Descricao"] + " " + t["Horario"] + " " + t["DiaSemana"]));

            var agendaLoja = Assert.Single(App.Lista("SelectFacilitiesCronogramaAgenda?" + u + "&IdCliente=" + loja.Id));
            Assert.Equal(new[] { "Piso 08:10 08:40" }, agendaLoja["ListaFacilitiesCronogramaTarefas"].Select(t => t["Descricao"] + " " + t["HorarioInicio"] + " " + t["HorarioTermino"]));
            // Without IdCliente the offline read spans both stores. The first task listed for
            // Limpeza is Piso, the one placed in the agenda.
            Assert.Equal(new[] { "Limpeza Piso", "Outra Pátio" }, App.Lista("SelectFacilitiesCronogramaAgendaOffLine?" + u).Select(f => f["Nome"] + " " + f["ListaFacilitiesCronogramaTarefas"][0]["Descricao"]));
        }
    }
}
