/*
 * The constructor builds one schedule for a new store, one location with two rooms, and one agenda
 * on the previous day holding two tasks. The hall floor treatment task covers 50 metres, is marked
 * served, and is answered as finished with 40 metres in half an hour. The pantry bathroom task
 * covers 30 metres and is still pending. xUnit creates a new instance for each test, so each test
 * gets its own data. Only the last test adds something: a justification for the pending task.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The facilities dashboards of ServiceWebGrafico over SOAP, on two tasks of a building's
    /// schedule (one per room, of two cleaning types) planned in a user's agenda, one of them
    /// answered: planned against done as a gauge, per period, as calendar events, per room, status,
    /// type and group, in tasks and in metres, the external requests, the activities done, and the
    /// service times of the tasks and of the justifications.
    /// </summary>
    [Collection("Servidor")]
    public class FacilitiesTests
    {
        readonly Visitas v = new Visitas();
        readonly WellaNix.Usuarios.Usuario usuario;
        readonly FacilitiesCronograma cronograma;
        readonly LocalizacaoFacilities local;
        readonly AmbienteLocalizacaoFacilities hall, copa;
        readonly FacilitiesCronogramaTarefasAgenda feita, pendente;
        /// <summary>
        /// dia is the day of the agenda and the answer; hoje is used where the charts are queried
        /// over today.
        /// </summary>
        readonly System.DateTime dia = Grafico.Hoje.AddDays(-1), hoje = Grafico.Hoje;

        public FacilitiesTests(ServidorFixture servidor)
        {
            usuario = v.Usuario(EnumTipoCargo.Executor);
            cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = v.Cliente().Id, IdEmpresa = v.Empresa.Id });
            local = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Térreo", IdEmpresa = v.Empresa.Id });
            hall = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Hall "), IdLocalizacaoFacilities = local.Id });
            copa = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Copa "), IdLocalizacaoFacilities = local.Id });
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            // Saves a task with its room, its cleaning type (stored as the enum's number in text),
            // its metres and its status. It then links the task to the single agenda in the daily
            // roteiro and returns that link.
            FacilitiesCronogramaTarefasAgenda Planejar(AmbienteLocalizacaoFacilities ambiente, EnumTipoCronograma tipo, int metros, EnumStatusSolicitacaoExterna status)
            {
                var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = Cadastro.Unico("Tarefa "), QRCode = Cadastro.Unico("QR"), Tipo = ((int)tipo).ToString(), Metragem = metros, IdAmbienteLocalizacaoFacilities = ambiente.Id, IdStatusTarefa = (int)status });
                return Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = tarefa.Id, IdAgenda = agenda.Id, Ordem = 1, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            }
            feita = Planejar(hall, EnumTipoCronograma.TratamentoPiso, 50, EnumStatusSolicitacaoExterna.Atendido);
            pendente = Planejar(copa, EnumTipoCronograma.Banheiro, 30, EnumStatusSolicitacaoExterna.Pendente);
            // Only the hall task gets an answer: 40 of its 50 metres done, from 8:00 to 8:30. This
            // gives the 30-minute service time and the 80% rows checked later.
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = feita.IdFacilitiesCronogramaTarefas, IdUsuario = usuario.Id, IdEmpresa = v.Empresa.Id, IdCliente = cronograma.IdCliente,
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado, Metragem = 40, DataInicio = dia.AddHours(8), DataTermino = dia.AddHours(8.5), IdFacilitiesCronogramaTarefaAgenda = feita.Id,
            });
        }

        /// <summary>
        /// Renders label, planned/done and percentage as one string.
        /// </summary>
        static string Linha(GraficosChatsJsDTO g) => g.Labels + " " + g.Previsto + "/" + g.Realizado + " " + g.Porcentagem;

        /// <summary>
        /// Checks success first, then renders each slice as label=value and percentage, both with
        /// up to two decimals.
        /// </summary>
        static string[] Fatias(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GraficosChatsJsDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.Select(g => g.Labels + "=" + g.Datas.ToString("0.##") + " " + g.Porcentagem.ToString("0.##")).ToArray();
        }

        [Fact]
        public void TarefasPrevistasContraRealizadasNoGaugeNaEvolucaoNoCalendarioEPorAmbiente()
        {
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            var gauge = canal.SelectGraficoMetaRealFacilities(e, 0, null, null, null, null, dia, dia, null, null, null);
            Assert.True(gauge.Sucesso, gauge.Mensagem);
            // Two tasks planned and one answered gives 50,00.
            Assert.Equal(new[] { "Tarefas 2/1 50,00" }, gauge.Data.Select(Linha));
            // Narrowing to the hall leaves only the answered task.
            Assert.Equal(new[] { "Tarefas 1/1 100,00" }, canal.SelectGraficoMetaRealFacilities(e, 0, null, null, new[] { usuario.Id }, null, dia, dia, null, new[] { hall.Id }, new[] { e }).Data.Select(Linha));
            var evolucao = canal.SelectGraficoEvolucaoAgendaMetaRealFacilities(1, e, 0, null, null, null, null, dia, dia, new[] { cronograma.IdCliente }, null);
            Assert.True(evolucao.Sucesso, evolucao.Mensagem);
            Assert.Equal(new[] { dia.ToString("dd/MM/yyyy") + " 2/1 50,00" }, evolucao.Data.Select(Linha));
            // A client id of 0 matches nothing and gives an empty list, not a zero row.
            Assert.Empty(canal.SelectGraficoEvolucaoAgendaMetaRealFacilities(1, e, 0, null, null, null, null, dia, dia, new[] { 0 }, null).Data);

            var calendario = canal.SelectCalendarioMetaRealFacilities(e, 0, null, null, null, null, null, dia, dia, null, null);
            Assert.True(calendario.Sucesso, calendario.Mensagem);
            Assert.Equal(new[] { dia.ToString("yyyy-MM-dd") + " Realizado 1 de 2" }, calendario.Data.Select(c => c.start + " " + c.title));

            var ambientes = canal.SelectFacilitiesDash(e, 0, null, null, null, new[] { cronograma.Id }, null, null, dia, dia);
            Assert.True(ambientes.Sucesso, ambientes.Mensagem);
            // One task per room; the hall's was done and the copa's was not. The expected rows are
            // sorted by name.
            Assert.Equal(new[] { hall.Descricao + " 1 100,00", copa.Descricao + " 1 0,00" }.OrderBy(n => n), ambientes.Data.Select(a => a.Nome + " " + a.Qtde + " " + a.Porcentagem));
        }

        [Fact]
        public void TarefasProgramadasPorSituacaoAmbienteTipoEGrupoEmTarefasEMetros()
        {
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            // Type 0 takes every cleaning type: one done task and one pending task, half each.
            Assert.Equal(new[] { "Realizadas=1 50", "Pendentes=1 50" }, Fatias(canal.SelectGraficoTarefaProgramada(e, 0, dia, dia, null, null, null, null, null, 0, new[] { e })));
            // With TratamentoPiso only the hall task is left, and the Pendentes slice still
            // appears with zero.
            Assert.Equal(new[] { "Realizadas=1 100", "Pendentes=0 0" }, Fatias(canal.SelectGraficoTarefaProgramada(e, 0, dia, dia, null, null, null, null, null, (int)EnumTipoCronograma.TratamentoPiso, null)));
            // In metres, the done slice uses the hall task's planned 50, not the 40 answered: 50
            // of 80 is 62,5.
            Assert.Equal(new[] { "Realizadas=50 62,5", "Pendentes=30 37,5" }, Fatias(canal.SelectGraficoTarefaProgramadaMetros(e, 0, dia, dia, new[] { local.Id }, null, null, null, null, 0)));
            var qrPendente = Campo.Buscar<FacilitiesCronogramaTarefas>(pendente.IdFacilitiesCronogramaTarefas).QRCode;
            // Filtering by the pending task's QR code leaves only its 30 metres.
            Assert.Equal(new[] { "Realizadas=0 0", "Pendentes=30 100" }, Fatias(canal.SelectGraficoTarefaProgramadaMetros(e, 0, dia, dia, null, new[] { qrPendente }, null, null, null, 0)));

            var cubos = canal.SelectGraficoTarefaProgramadaPorCubo(e, 0, dia, dia, null, null, new[] { cronograma.IdCliente }, null, null, 0);
            Assert.True(cubos.Sucesso, cubos.Mensagem);
            // Per room, planned is the task's metres and done is the answered metres: 40 of 50 is
            // 80,00.
            Assert.Equal(new[] { hall.Descricao + " 50.00/40.00 80,00", copa.Descricao + " 30.00/0.00 0,00" }.OrderBy(n => n), cubos.Data.Select(Linha));
            var tipos = canal.SelectGraficoTarefaProgramadaTipoLimpeza(e, 0, dia, dia, 0, null, null, null, null, new[] { usuario.Id }, null);
            Assert.True(tipos.Sucesso, tipos.Mensagem);
            // Labels are the stored Tipo texts. Each type has one task, and only the floor
            // treatment was done.
            Assert.Equal(new[] { "1 1/0 0,00", "6 1/1 100,00" }, tipos.Data.Select(Linha));
            var metros = canal.SelectGraficoTarefaProgramadaTipoLimpezaMetros(e, 0, dia, dia, (int)EnumTipoCronograma.TratamentoPiso, null, null, null, null, null, new[] { e });
            Assert.True(metros.Sucesso, metros.Mensagem);
            // For a single type the rows are in metres, again 40 of 50.
            Assert.Equal(new[] { "6 50.00/40.00 80,00" }, metros.Data.Select(Linha));

            var piso = canal.SelectGraficoTratamentoPiso(e, 0, dia, dia, new[] { local.Id }, null, null, null, null, 0, "Ambiente", (int)EnumTipoGrafico.Linha);
            Assert.True(piso.Sucesso, piso.Mensagem);
            // Grouping by Ambiente gives one row per room, and the Linha chart type comes back as
            // line.
            Assert.Equal(new[] { hall.Descricao + " 1/1 100,00 line", copa.Descricao + " 1/0 0,00 line" }.OrderBy(n => n), piso.Data.Select(g => Linha(g) + " " + g.Tipo));
            // Without a grouping the rows are per day, and Coluna comes back as bar.
            Assert.Equal(new[] { dia.ToString("dd/MM/yyyy") + " 2/1 50,00 bar" }, canal.SelectGraficoTratamentoPiso(e, 0, dia, dia, null, null, null, null, null, 0, null, (int)EnumTipoGrafico.Coluna).Data.Select(g => Linha(g) + " " + g.Tipo));
        }

        [Fact]
        public void SolicitacoesExternasAtividadesETemposDeAtendimento()
        {
            // Justifies the pending task in the same agenda. Its approval is set 90 minutes after
            // inclusion, which is the time the justification chart must report.
            var justificativa = Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = pendente.IdAgenda, IdUsuario = usuario.Id, IdFacilitiesCronogramaTarefas = pendente.IdFacilitiesCronogramaTarefas, Justificativa = "Sem acesso" });
            Campo.Alterar<AgendaFacilitiesCronogramaTarefasJustificativa>(justificativa.Id, j => j.DataAprovador = j.DataInclusao.AddMinutes(90));
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            // The status is the task's own IdStatusTarefa, and these charts are queried over today
            // rather than over the agenda day.
            Assert.Equal(new[] { "Atendido=1 50", "Pendente=1 50" }, Fatias(canal.SelectGraficoSolicitacaoExterna(e, 0, hoje, hoje, null, null, 0)));
            // Filtering by Banheiro leaves only the pending copa task, and no empty Atendido slice
            // is returned.
            Assert.Equal(new[] { "Pendente=1 100" }, Fatias(canal.SelectGraficoSolicitacaoExterna(e, 0, hoje, hoje, null, null, (int)EnumTipoCronograma.Banheiro)));
            // The same split in metres: 50 and 30 out of 80.
            Assert.Equal(new[] { "Atendido=50 62,5", "Pendente=30 37,5" }, Fatias(canal.SelectGraficoSolicitacaoExternaMetros(e, 0, hoje, hoje, new[] { local.Id }, null, 0)));

            var atividades = canal.SelectGraficoAtividadeRealizadaFacilites(e, 0, null, new[] { v.Filial.Id }, null, null, dia, dia, new[] { cronograma.IdCliente }, null);
            Assert.True(atividades.Sucesso, atividades.Mensagem);
            // One activity by the executor, with the 40 answered metres in DataSecundaria.
            Assert.Equal(new[] { usuario.Nome + " 1 40" }, atividades.Data.Select(g => g.Labels + " " + g.Datas.ToString("0.##") + " " + g.DataSecundaria.ToString("0.##")));
            // Nothing was answered in the copa, so filtering by it gives no row.
            Assert.Empty(canal.SelectGraficoAtividadeRealizadaFacilites(e, 0, null, null, null, null, dia, dia, null, new[] { copa.Id }).Data);

            // Flattens the column chart: for each label (a room) and each dataset (a date), it
            // takes the value at that label's index.
            string[] Tempos(global::ZenraVel.Retornos.Retorno<GraficosChartsJSColunaDTO> r)
            {
                Assert.True(r.Sucesso, r.Mensagem);
                return r.Data.labels.SelectMany((l, i) => r.Data.data.Select(d => l + " " + d.label + "=" + d.data[i].ToString("0.##"))).ToArray();
            }
            // The hall answer took 30 minutes on the agenda day.
            Assert.Equal(new[] { hall.Descricao + " " + dia.ToString("dd/MM/yyyy") + "=30" }, Tempos(canal.SelectTempoAtendimentoFacilites(e, 0, null, new[] { cronograma.IdCliente }, null, dia, hoje, null, null, null)));
            Assert.Empty(Tempos(canal.SelectTempoAtendimentoFacilites(e, 0, null, new[] { 0 }, null, dia, hoje, null, null, null)));
            // The copa justification was saved today and approved 90 minutes later.
            Assert.Equal(new[] { copa.Descricao + " " + hoje.ToString("dd/MM/yyyy") + "=90" }, Tempos(canal.SelectTempoAtendimentoFacilitesJustificativa(e, 0, new[] { usuario.Id }, new[] { cronograma.IdCliente }, null, dia, hoje, null, null, new[] { e })));
        }
    }
}
