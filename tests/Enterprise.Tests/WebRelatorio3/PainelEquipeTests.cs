/*
 * Seeds a team with agendas, visits, clock marks, locations, a leave and justifications, then
 * calls the team panel service and checks each card and list against the seeded day. The visits
 * are arranged so each card has a distinct answer. A has three planned stores: she visits L1 and
 * L2 plus the unplanned L4, cancels the L2 visit and justifies L3. B is on leave, and C has one
 * planned visit and no check-in. A second test does the same for facilities tasks, where answers
 * to schedule tasks take the place of visits.
 */
using System;
using System.Linq;
using BririRex.Web.Relatorio;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;
using ZenraVel.Retornos;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// ServiceWebPainel's team panel over SOAP: the day's panel per user (whole and by page), its
    /// totals and cards (users, absent, on route, check-in pending and done, visits done, planned,
    /// cancelled, justified and out of route), a user's locations, and the facilities schedule panel.
    /// </summary>
    [Collection("Servidor")]
    public class PainelEquipeTests
    {
        /// <summary>
        /// Takes the shared server fixture of the Servidor collection but keeps nothing from it;
        /// the tests reach the service through the static Servico property.
        /// </summary>
        public PainelEquipeTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Calls Soap.Canal for ServiceWebPainel.svc on every read; PainelTests uses it too.
        /// </summary>
        public static IServiceWebPainel Servico => Soap.Canal<IServiceWebPainel>("ServiceWebPainel.svc");

        [Fact]
        public void PainelDoDiaComTotaisECartoes()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            Usuario ana = q.Usuario("A"), bia = q.Usuario("B"), caio = q.Usuario("C");
            // D sits outside the filial, so D is absent from every filial-filtered list below.
            q.Usuario("D", naFilial: false);
            var l1 = q.Loja("L1"); var l2 = q.Loja("L2"); var l3 = q.Loja("L3"); var l4 = q.Loja("L4");
            var agenda = q.Agenda(ana, dia);
            q.Planejar(agenda, l1, 1);
            q.Planejar(agenda, l2, 2);
            q.Planejar(agenda, l3, 3);
            // C's single planned visit to L1 is what puts C en route with check-in pending.
            q.Planejar(q.Agenda(caio, dia), l1, 1);
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "PDV fechado", IdEmpresa = q.E });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = ana.Id, IdCliente = l3.Id, IdJsonRetorno = 0, IdTipoAgendaJustificativa = tipo.Id, Justificativa = "Loja fechada" });
            q.Visitar(ana, l1, dia.AddHours(8));
            // L4 is not on A's agenda, so this visit is the out-of-route one.
            q.Visitar(ana, l4, dia.AddHours(10));
            // The L2 visit is answered with the cancellation form; its text comes back as the
            // cancelled visit's Motivo.
            q.Responder(q.Visitar(ana, l2, dia.AddHours(12)), EnumTipoFormulario.CancelarVisita, "Loja em reforma");
            q.Ponto(ana, dia, "07:55", "17:00");
            // The 10:30 check-in at L4 is A's latest location and shows in the panel's Horas and
            // Cliente columns.
            q.Localizar(ana, dia.AddHours(10.5), EnumTipoLocalizacao.CheckIn, l4);
            q.Afastar(bia, dia, Cadastro.Salvar(new TipoUsuarioAfastamento { Nome = "Férias", IdEmpresa = q.E }));
            var s = Servico;
            int e = q.E;
            int[] filial = { q.Filial.Id };

            var painel = s.SelectPainelEquipe(ana.Id, e, null, null, filial, null, null, dia);
            Assert.True(painel.Sucesso, painel.Mensagem);
            Assert.Equal(new[] { ana.Nome, bia.Nome, caio.Nome }, painel.Data.Select(p => p.Nome).ToArray());
            var a = painel.Data[0];
            // CheckIn is the first visit at 08:00, and Ponto is the 07:55 clock mark.
            Assert.Equal(new[] { "08:00", "07:55", "10:30", q.Prefixo + "L4", "#93BE52" }, new[] { a.CheckIn, a.Ponto, a.Horas, a.Cliente, a.Cor });
            // All three visits count as done, including the cancelled one, against three planned.
            // There is one justified, one cancelled, no orders and one out of route.
            Assert.Equal(new[] { 3, 3, 1, 1, 0, 1 }, new[] { a.VisitasRealizadas, a.VisitasAgendadas, a.VisitasJustificadas, a.VisitasCanceladas, a.Pedidos, a.ForadeRota });
            Assert.True(a.CheckInRealizado);
            // B, on leave, shows the leave type, a grey colour and no check-in time.
            Assert.Equal(new[] { "Férias", "#999999", "--:--" }, new[] { painel.Data[1].TipoAfastamento, painel.Data[1].Cor, painel.Data[1].CheckIn });
            var pagina = s.SelectPainelEquipeDemanda(ana.Id, e, null, null, filial, null, null, dia, 2, 3);
            // With 2 and 3 as the last arguments, the page holds the rows ordered 2 and 3.
            Assert.Equal(new[] { 2, 3 }, pagina.Data.Select(p => p.Ordem).ToArray());
            Assert.Equal(new[] { caio.Nome }, s.SelectPainelEquipeTotaisSelsara(ana.Id, e, null, null, null, new[] { caio.Id }, null, dia).Data.Select(p => p.Nome).ToArray());

            var totais = s.SelectPainelEquipeTotais(ana.Id, e, null, null, filial, null, new[] { q.Cargo.Id }, dia);
            Assert.True(totais.Sucesso, totais.Mensagem);
            // The nine card values are compared by position, so a new or reordered card breaks
            // this line. The last value is the realized percentage, 50.
            Assert.Equal(new[] { 3m, 1m, 1m, 4m, 3m, 1m, 1m, 1m, 50m }, totais.Data.Select(t => t.Valor).ToArray());
            Assert.Equal("% Realizado", totais.Data.Last().Titulo);

            string[] Usuarios(Retorno<System.Data.DataSet> r) { Assert.True(r.Sucesso, r.Mensagem); return Equipe.Coluna(r.Data, "Usuario"); }
            // Store names come back with the team prefix, which is cut off so the assertions can
            // use the short names.
            string[] Lojas(Retorno<System.Data.DataSet> r) { Assert.True(r.Sucesso, r.Mensagem); return Equipe.Coluna(r.Data, "Cliente").Select(c => c.Substring(q.Prefixo.Length)).ToArray(); }
            int promotor = (int)EnumTipoCargo.Promotor;
            // The third argument filters by role: all three users are promoters, and none is a
            // supervisor.
            Assert.Equal(new[] { ana.Nome, bia.Nome, caio.Nome }, Usuarios(s.SelectPainelEquipeUsuarios(ana.Id, e, promotor, null, null, null, null, null, dia)));
            Assert.Empty(Usuarios(s.SelectPainelEquipeUsuarios(ana.Id, e, (int)EnumTipoCargo.Supervisor, null, null, null, null, null, dia)));
            Assert.Equal(new[] { bia.Nome }, Usuarios(s.SelectPainelEquipeUsuariosAfastados(ana.Id, e, 0, null, null, filial, null, null, dia)));
            // A and C have agendas for the day; B, on leave, has none.
            Assert.Equal(new[] { ana.Nome, caio.Nome }, Usuarios(s.SelectPainelEquipeUsuariosEmRota(ana.Id, e, 0, null, null, filial, null, null, dia)));
            // Only C has a planned visit without a check-in.
            Assert.Equal(new[] { caio.Nome }, Usuarios(s.SelectPainelEquipeCheckInPendente(ana.Id, e, 0, null, null, filial, null, null, dia)));
            var feitos = s.SelectPainelEquipeCheckInRealizado(ana.Id, e, 0, null, null, filial, null, null, dia);
            Assert.True(feitos.Sucesso, feitos.Mensagem);
            Assert.Equal(new[] { ana.Nome + " 08:00" }, Equipe.Linhas(feitos.Data, "Usuario", "CheckIn"));
            // Done visits come in time order: L1 at 8, L4 at 10, L2 at 12.
            Assert.Equal(new[] { "L1", "L4", "L2" }, Lojas(s.SelectPainelEquipeVisitasRealizadas(ana.Id, e, 0, null, null, filial, null, null, dia)));
            // Planned visits list A's three in order, then C's L1.
            Assert.Equal(new[] { "L1", "L2", "L3", "L1" }, Lojas(s.SelectPainelEquipeVisitasAgendadas(ana.Id, e, 0, null, null, filial, null, null, dia)));
            var canceladas = s.SelectPainelEquipeVisitasCanceladas(ana.Id, e, 0, null, null, filial, null, null, dia);
            Assert.Equal(new[] { "L2" }, Lojas(canceladas));
            Assert.Equal(new[] { "Loja em reforma" }, Equipe.Coluna(canceladas.Data, "Motivo"));
            Assert.Equal(new[] { "L3" }, Lojas(s.SelectPainelEquipeVisitasJustificadas(ana.Id, e, 0, null, null, filial, null, null, dia)));
            Assert.Equal(new[] { "L4" }, Lojas(s.SelectPainelEquipeForaRota(ana.Id, e, 0, null, null, filial, null, null, dia)));

            // A user's locations of a day (the address comes from the outside geocoding API).
            var detalhe = s.SelectPainelEquipeDetalhe(ana.Id, e, dia.ToString("yyyy-MM-dd"));
            Assert.True(detalhe.Sucesso, detalhe.Mensagem);
            // Only the check-in location recorded for A is returned.
            Assert.Equal(new[] { "CheckIn " + q.Prefixo + "L4" }, detalhe.Data.Select(d => d.TipoLocalizacao + " " + d.Cliente).ToArray());
            // A day that can't be read fails the call with the panel's message.
            var invalida = s.SelectPainelEquipeDetalhe(ana.Id, e, "dia");
            Assert.False(invalida.Sucesso);
            Assert.Equal("Ocorreu um erro ao carregar o painel da sua equipe!", invalida.Mensagem);
        }

        [Fact]
        public void PainelDoCronogramaDeTarefas()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            Usuario ana = q.Usuario("A"), bia = q.Usuario("B");
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = q.Loja("Sede").Id, IdEmpresa = q.E });
            // Each call adds a task with a unique description to the schedule.
            FacilitiesCronogramaTarefas Tarefa() => Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = Cadastro.Unico("Tarefa "), Metragem = 10 });
            var agenda = q.Agenda(ana, dia);
            FacilitiesCronogramaTarefasAgenda Planejar(FacilitiesCronogramaTarefas t, int ordem) => Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = t.Id, IdAgenda = agenda.Id, Ordem = ordem, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            // Limpar is planned and answered, varrer is planned and justified, and extra is
            // answered without being planned.
            var limpar = Tarefa(); var varrer = Tarefa(); var extra = Tarefa();
            var planejada = Planejar(limpar, 1);
            Planejar(varrer, 2);
            // Passing no planned row leaves the agenda link empty, which makes that answer out of
            // route.
            void Responder(FacilitiesCronogramaTarefas t, FacilitiesCronogramaTarefasAgenda a, double hora) => Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = t.Id, IdUsuario = ana.Id, IdEmpresa = q.E, IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado,
                Metragem = 10, DataInicio = dia.AddHours(hora), DataTermino = dia.AddHours(hora + 1), IdFacilitiesCronogramaTarefaAgenda = a?.Id,
            });
            Responder(limpar, planejada, 7.5);
            Responder(extra, null, 9);
            Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = ana.Id, IdFacilitiesCronogramaTarefas = varrer.Id, Justificativa = "Sem acesso" });
            var s = Servico;
            int[] filial = { q.Filial.Id };

            var totais = s.SelectPainelEquipeCronogramaPrincipalTotais(ana.Id, q.E, null, null, filial, null, null, dia);
            Assert.True(totais.Sucesso, totais.Mensagem);
            // The eight card values are compared by position. The last is 50, matching one of the
            // two planned tasks done.
            Assert.Equal(new[] { 2m, 0m, 1m, 2m, 1m, 1m, 1m, 50m }, totais.Data.Select(t => t.Valor).ToArray());
            var painel = s.SelectPainelEquipeCronogramaPrincipalDemanda(ana.Id, q.E, null, null, filial, null, null, dia, 1, 10);
            Assert.True(painel.Sucesso, painel.Mensagem);
            Assert.Equal(new[] { ana.Nome, bia.Nome }, painel.Data.Select(p => p.Nome).ToArray());
            var a = painel.Data[0];
            // A's activity time is her first answer at 07:30. Only the planned answer counts as
            // done against two planned, with one justified and the unplanned answer out of route.
            Assert.Equal(new object[] { "07:30", true, 1, 2, 1, 1 }, new object[] { a.Atividade, a.AtividadeRealizada, a.VisitasRealizadas, a.VisitasAgendadas, a.VisitasJustificadas, a.ForadeRota });
            // B has no answers, so she shows the empty time and no activity.
            Assert.Equal(new object[] { "--:--", false }, new object[] { painel.Data[1].Atividade, painel.Data[1].AtividadeRealizada });
        }
    }
}
