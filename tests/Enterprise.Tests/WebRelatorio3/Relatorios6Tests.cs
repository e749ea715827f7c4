/*
 * Checks a further set of ServiceWebRelatorio reports through the channel from
 * Relatorios5Tests.Servico, each against data seeded in the same test. The first test builds one
 * visit with answered forms and reads the client agenda, the check-list, stock, extra point and
 * box reports. The second test covers processes and property evaluations with their counters,
 * listings and photos. The third builds a facilities schedule of planned, answered and unplanned
 * tasks under a user who has a superior. That superior then reads the external request,
 * satisfaction and task dashboard reports, whose counts, percentages and times follow from the
 * seeded hours and areas.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Atividades;
using WellaNix.AvaliacaoImovels;
using WellaNix.Avaliacoes;
using WellaNix.EPIs;
using WellaNix.Formularios;
using WellaNix.Produtos;
using WellaNix.ServicosFacilities;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// ServiceWebRelatorio's reports of its sixth piece over SOAP: the clients' agenda, the clients'
    /// check-lists, stock, extra points and boxes moved, processes and property evaluations with
    /// their counters and photos, the external requests' answers and satisfaction survey, and the
    /// facilities task dashboards (shift, tag, deviations, delays, time variation, efficiency).
    /// </summary>
    [Collection("Servidor")]
    public class Relatorios6Tests
    {
        /// <summary>
        /// Requesting the fixture ties the class to the shared "Servidor" server; no state is kept
        /// from it.
        /// </summary>
        public Relatorios6Tests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Visits only the first of two planned stores and answers a "Conforme" check-list plus a
        /// stock form holding 7 in stock, 3 moved and 4 fronts on an extra point.
        /// </summary>
        [Fact]
        public void AgendaDosClientesCheckListsEstoquePontoExtraECaixas()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var l1 = q.Loja("L1"); var l2 = q.Loja("L2");
            var agenda = q.Agenda(ana, dia);
            q.Planejar(agenda, l1, 1);
            q.Planejar(agenda, l2, 2);
            var visita = q.Visitar(ana, l1, dia.AddHours(9));
            // The visit now has two answered forms, this one with "Conforme" and the stock form
            // below with an empty answer, so every check-list report sees two responses.
            var checklist = q.Responder(visita, EnumTipoFormulario.ExecucaoPadrao, "Conforme");
            Cadastro.Salvar(new AvaliacaoStatus { IdAvaliacao = visita.IdAvaliacao, IdTipoStatusAvaliacao = Cadastro.Salvar(new TipoStatusAvaliacao()).Id });
            var produto = new WebGrafico1.Visitas().Produto();
            // EstoqueFisico 7 feeds the stock report and Quantidade 3 feeds the box report, both
            // from this one item.
            Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = q.Responder(visita, EnumTipoFormulario.EstoqueFisico, "").Id, IdProduto = produto.Id, EstoqueFisico = 7, Quantidade = 3 });
            var ilha = Cadastro.Salvar(new DivulgacaoProduto { Nome = Cadastro.Unico("Ilha "), IdEmpresa = q.E });
            // The extra-point item belongs to the check-list answer and carries the display, whose
            // 4 fronts the extra point report returns.
            Cadastro.Salvar(new AvaliacaoClienteQuestionarioItem { IdAvaliacaoClienteQuestionario = checklist.Id, IdProduto = produto.Id, IdDivulgacaoProduto = ilha.Id, FrenteProduto = 4 });
            var s = Relatorios5Tests.Servico;
            int[] filial = { q.Filial.Id };

            var agendaClientes = s.SelectRelatorioAnaliticoAgendaCliente(q.E, dia, dia, new[] { ana.Id });
            Assert.True(agendaClientes.Sucesso, agendaClientes.Mensagem);
            Assert.Equal(new[] { l1.Nome + " Sim", l2.Nome + " Não" }, Equipe.Linhas(agendaClientes.Data, "Cliente", "Realizada"));
            // The six check-list reports share one signature, so they are gathered as delegates of
            // that signature and checked in one loop.
            foreach (var checkList in new Func<int, int, int[], int[], int[], int[], int[], DateTime, DateTime, global::ZenraVel.Retornos.Retorno<System.Data.DataSet>>[]
                { s.SelectRelatorioAnaliticoCheckListMivato, s.SelectRelatorioAnaliticoCheckListIxranoMelsarix, s.SelectRelatorioAnaliticoCheckListRenrofen,
                  s.SelectRelatorioAnaliticoCheckListZalraLor, s.SelectRelatorioAnaliticoCheckListAponto, s.SelectRelatorioAnaliticoCheckListCylalio })
            {
                var relatorio = checkList(q.E, ana.Id, null, null, filial, new[] { ana.Id }, null, dia, dia);
                Assert.True(relatorio.Sucesso, relatorio.Mensagem);
                // The answers are sorted before comparing, so the check ignores the row order each
                // report returns.
                Assert.Equal(new[] { "", "Conforme" }, Equipe.Coluna(relatorio.Data, "Resposta").OrderBy(r => r));
            }
            var estoque = s.SelectRelatorioAnaliticoEstoqueLitoral(q.E, ana.Id, null, null, filial, null, null, null, null, null, null, null, null, dia, dia);
            Assert.True(estoque.Sucesso, estoque.Mensagem);
            // The stock column is formatted with two decimals, so 7 is expected as "7.00".
            Assert.Equal(new[] { produto.Nome + " 7.00" }, Equipe.Linhas(estoque.Data, "Produto", "EstoqueFisico"));
            var pontoExtra = s.SelectRelatorioAnaliticoPontoExtraLitoral(q.E, ana.Id, null, null, null, null, null, null, null, new[] { ana.Id }, new[] { q.Cargo.Id }, dia, dia);
            Assert.True(pontoExtra.Sucesso, pontoExtra.Mensagem);
            Assert.Equal(new[] { ilha.Nome + " 4" }, Equipe.Linhas(pontoExtra.Data, "PontoExtra", "FrenteProduto"));
            var caixas = s.SelectRelatorioAnaliticoCaixaMovimentada(q.E, ana.Id, null, filial, dia, dia, null);
            Assert.True(caixas.Sucesso, caixas.Mensagem);
            Assert.Equal("PesquisaAnaliticoCaixaMovimentada", caixas.Data.Tables[0].TableName);
            Assert.Equal(new[] { produto.Nome + " 3" }, Equipe.Linhas(caixas.Data, "Produto", "Quantidade"));
        }

        /// <summary>
        /// Seeds one open process tied to a store by an activity, one finished process and three
        /// property evaluations (two scheduled, one finished), each with photos where needed.
        /// </summary>
        [Fact]
        public void ProcessosEAvaliacoesDeImovelComContadoresEFotos()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A");
            var loja = q.Loja("L1");
            var processo = Cadastro.Salvar(new Processo { NumeroProcesso = "P-1", Nome = "Abertura", GUID = Guid.NewGuid().ToString(), IdEmpresa = q.E, IdStatusProcesso = (int)EnumStatusProcesso.EmAndamento, IdUsuario = ana.Id, IdTipoFuncionalidade = 938 });
            var atividade = Cadastro.Salvar(new Atividade { Nome = "Vistoria", IdEmpresa = q.E, Ordem = 1 });
            Cadastro.Salvar(new ProcessoAtividade { IdProcesso = processo.Id, IdAtividade = atividade.Id, IdCliente = loja.Id, IdUsuario = ana.Id });
            Cadastro.Salvar(new Processo { Nome = "Fechado", IdEmpresa = q.E, IdStatusProcesso = (int)EnumStatusProcesso.Finalizado, IdUsuario = ana.Id, IdTipoFuncionalidade = 938 });
            // The photo refers to the process by its GUID as the first-level table, which is why
            // the process is saved with a GUID.
            Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = processo.GUID, ObjetoGUID = "foto-1", Imagem = "fachada.jpg", Observacao = "Fachada" });
            // The PDF's full link, as GeraPDFAvaliacaoImovel keeps it.
            const string laudo = "http://img.plataforma.example/ArquivosAvaliacaoImovel/laudo.pdf";
            // Every evaluation shares the executor, branch, role and dates, so only the status
            // varies between the three records.
            AvaliacaoImovel Avaliar(EnumStatusAvaliacaoImovel status) => Cadastro.Salvar(new AvaliacaoImovel { IdEmpresa = q.E, IdFilial = q.Filial.Id, IdExecutor = ana.Id, IdCargoExecutor = q.Cargo.Id, IdTipoAvaliacaoImovel = 902, IdStatusAvaliacaoImovel = (int)status, GUID = Guid.NewGuid().ToString(), DataEnvio = dia, DataRealizacao = dia, PDFAvaliacao = laudo });
            var imovel = Avaliar(EnumStatusAvaliacaoImovel.Agendada);
            Avaliar(EnumStatusAvaliacaoImovel.Agendada);
            Avaliar(EnumStatusAvaliacaoImovel.Finalizada);
            // Only the first scheduled evaluation gets a store, so the second one lists with an
            // empty Imovel.
            Cadastro.Salvar(new AvaliacaoImovelCliente { IdAvaliacaoImovel = imovel.Id, IdCliente = loja.Id, CheckIn = dia, CheckOut = dia });
            Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = imovel.GUID, ObjetoGUID = "foto-2", Imagem = "sala.jpg", Observacao = "Sala" });
            var s = Relatorios5Tests.Servico;
            int[] usuario = { ana.Id };

            var processos = s.SelectProcessoContadores(q.E, ana.Id, null, new[] { q.Filial.Id }, dia, dia, null, usuario);
            Assert.True(processos.Sucesso, processos.Mensagem);
            // Both processes belong to ana, so the counter totals 2 whatever their status.
            Assert.Equal(2, processos.Data.Total);
            var lista = s.SelectProcessoListagem(q.E, ana.Id, null, null, dia, dia, null, usuario, (int)EnumStatusProcesso.EmAndamento);
            Assert.True(lista.Sucesso, lista.Mensagem);
            // Filtering by EmAndamento leaves the open process, whose client comes from its
            // activity's store.
            Assert.Equal(new[] { processo.Id + " " + loja.Nome + " EmAndamento" }, lista.Data.Select(p => p.Id + " " + p.Cliente + " " + p.TipoStatusAvaliacao));
            var fotos = s.SelectFotosProcesso(processo.Id);
            Assert.True(fotos.Sucesso, fotos.Mensagem);
            Assert.Equal(new[] { "Fachada " + ana.Nome }, fotos.Data.Select(f => f.Observacao + " " + f.Executor));
            Assert.EndsWith("fachada.jpg", fotos.Data[0].Imagem);

            var contadores = s.SelectAvaliacaoImovelContadores(q.E, ana.Id, null, null, dia, dia, null, usuario);
            Assert.True(contadores.Sucesso, contadores.Mensagem);
            // The three evaluations count as Total 3, Agendada 2, PendenteAssinatura 0 and
            // Finalizada 1.
            Assert.Equal(new[] { 3, 2, 0, 1 }, new[] { contadores.Data.Total, contadores.Data.Agendada, contadores.Data.PendenteAssinatura, contadores.Data.Finalizada });
            var imoveis = s.SelectAvaliacaoImovelListagem(q.E, ana.Id, null, null, dia, dia, null, usuario, (int)EnumStatusAvaliacaoImovel.Agendada);
            Assert.True(imoveis.Sucesso, imoveis.Mensagem);
            // The store-less scheduled evaluation yields an empty name, giving " Agendada".
            Assert.Equal(new[] { loja.Nome + " Agendada", " Agendada" }, imoveis.Data.Select(i => i.Imovel + " " + i.StatusAvaliacaoImovel));
            Assert.Equal(laudo, imoveis.Data[0].PDFAvaliacao);
            var fotosImovel = s.SelectFotosAvaliacaoImovel(imovel.Id);
            Assert.True(fotosImovel.Sucesso, fotosImovel.Mensagem);
            Assert.Equal(new[] { "foto-2 Sala " + loja.Nome + " " + ana.Nome }, fotosImovel.Data.Select(f => f.GUID + " " + f.Observacao + " " + f.Imovel + " " + f.Executor));
            Assert.EndsWith("sala.jpg", fotosImovel.Data[0].Imagem);
        }

        /// <summary>
        /// Builds a facilities schedule with a planned task that was done, a planned deviation that
        /// was not, and an answered request outside the agenda, then reads every dashboard as ana's
        /// superior.
        /// </summary>
        [Fact]
        public void SolicitacoesExternasETarefasDeFacilities()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var chefe = q.Usuario("Chefe");
            // The reports are called with chefe.Id, so ana's data has to be reached through her
            // superior link.
            var ana = q.Usuario("A", superior: chefe);
            var predio = Cadastro.Salvar(new LocalizacaoFacilities { Descricao = "Torre", IdEmpresa = q.E });
            var sala = Cadastro.Salvar(new AmbienteLocalizacaoFacilities { Descricao = Cadastro.Unico("Sala "), IdLocalizacaoFacilities = predio.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Limpeza", IdCliente = q.Loja("Sede").Id, IdEmpresa = q.E, IdUsuario = ana.Id });
            var agenda = q.Agenda(ana, dia);
            // Each task is 20 m², so two planned tasks give an expected area of 40.
            FacilitiesCronogramaTarefas Tarefa(string nome, string periodo, int? status = null) => Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = nome, Periodo = periodo, QRCode = "TAG-" + nome, Metragem = 20, IdAmbienteLocalizacaoFacilities = sala.Id, IdStatusTarefa = status });
            // Every planned slot runs 08:00 to 08:30, a planned time of 30 minutes.
            FacilitiesCronogramaTarefasAgenda Planejar(FacilitiesCronogramaTarefas t, bool desvio) => Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = t.Id, IdAgenda = agenda.Id, Ordem = 1, HorarioInicio = "08:00", HorarioTermino = "08:30", Desvio = desvio, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            // Each answer covers 15 m² and runs 8:00 to 8:50, 50 minutes; a null agenda leaves the
            // answer unlinked to any planned slot.
            RespostaFacilitiesCronogramaTarefas Responder(FacilitiesCronogramaTarefas t, FacilitiesCronogramaTarefasAgenda a, string qr) => Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = t.Id, IdUsuario = ana.Id, IdEmpresa = q.E, IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado,
                Metragem = 15, QRCode = qr, DataInicio = dia.AddHours(8), DataTermino = dia.AddHours(8).AddMinutes(50), IdFacilitiesCronogramaTarefaAgenda = a?.Id,
            });
            var varrer = Tarefa("Varrer", "Manhã");
            Responder(varrer, Planejar(varrer, false), "TAG-Varrer");
            var lavar = Tarefa("Lavar", "Tarde");
            Planejar(lavar, true);
            var vazamento = Tarefa("Vazamento", "Manhã", 10101);
            // The leak request is answered without an agenda slot, so it counts in the request
            // reports but not as planned work.
            var atendida = Responder(vazamento, null, null);
            // The questionnaire id is taken from a ServicoFacilities form answered on a visit, so
            // the satisfaction answer has a question to point to.
            var pergunta = q.Responder(q.Visitar(ana, q.Loja("L"), dia), EnumTipoFormulario.ServicoFacilities, "");
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefasQuestionario { IdRespostaFacilitiesCronogramaTarefas = atendida.Id, IdQuestionario = pergunta.IdQuestionario, Resposta = "Satisfeito", Nota = 9 });
            var s = Relatorios5Tests.Servico;

            var aderencia = s.SelectAderenciaSolicitacaoExternaResposta(q.E, chefe.Id, null, null, null, null, null, null, null, new[] { ana.Id }, dia, dia);
            Assert.True(aderencia.Sucesso, aderencia.Mensagem);
            Assert.Equal(new[] { "Vazamento Pendente " + ana.Nome }, Equipe.Linhas(aderencia.Data, "Solicitacao", "Status", "Usuario"));
            var satisfacao = s.SelectRelatorioAnaliticoPesquisaSatisfacao(q.E, chefe.Id, dia, dia);
            Assert.True(satisfacao.Sucesso, satisfacao.Mensagem);
            Assert.Equal(new[] { "Vazamento Satisfeito 9.00" }, Equipe.Linhas(satisfacao.Data, "Solicitacao", "Resposta", "Nota"));

            int e = q.E, c = chefe.Id;
            int[] p = { predio.Id };
            var turnos = s.SelectDesempenhoPorTurnoTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, null, p, null, null);
            Assert.True(turnos.Sucesso, turnos.Mensagem);
            // Only varrer and lavar are planned: the morning has 1 planned and 1 done (100%), the
            // afternoon 1 planned and 0 done (0%).
            Assert.Equal(new[] { "Manhã 1 1 100.00", "Tarde 1 0 0.00" }, Equipe.Linhas(turnos.Data, "Turno", "Previsto", "Realizado", "Porcentagem"));
            var tags = s.SelectTAGTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, null, null, new[] { sala.Id }, null);
            Assert.True(tags.Sucesso, tags.Mensagem);
            // TAG-Varrer was answered with its own code, so it counts 1 done and 1 read; TAG-Lavar
            // has neither.
            Assert.Equal(new[] { "TAG-Lavar 0 0", "TAG-Varrer 1 1" }, Equipe.Linhas(tags.Data, "TAG", "Realizado", "LidoTAG"));
            var desvios = s.SelectRotinasDesvioTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, new[] { ana.Id }, null, null, null);
            Assert.True(desvios.Sucesso, desvios.Mensagem);
            // lavar is the one slot planned with Desvio true and it was never answered, so it
            // shows as Pendente.
            Assert.Equal(new[] { "Lavar Pendente" }, Equipe.Linhas(desvios.Data, "Tarefa", "Status"));
            var atraso = s.SelectPosrcentagemAtrasoTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, null, null, null, null, null);
            Assert.True(atraso.Sucesso, atraso.Mensagem);
            // The two planned slots are counted with none late, giving 0.00.
            Assert.Equal(new[] { "2 0 0.00" }, Equipe.Linhas(atraso.Data, "Previsto", "Atrasado", "Porcentagem"));
            var variacao = s.SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, null, null, null, null, new[] { e });
            Assert.True(variacao.Sucesso, variacao.Mensagem);
            // varrer was planned for 30 minutes and took 50, so its variation is 50−30 = 20.
            Assert.Equal(new[] { "Varrer 30.00 50.00 20.00" }, Equipe.Linhas(variacao.Data, "Tarefa", "TempoPrevisto", "TempoRealizado", "Variacao"));
            var eficiencia = s.SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(e, c, null, null, dia, dia, null, null, null, null, null, null);
            Assert.True(eficiencia.Sucesso, eficiencia.Mensagem);
            // Two planned, one done; the expected area is 2×20 = 40, the area done is 15, and the
            // efficiency is 15/40 = 37.50.
            Assert.Equal(new[] { ana.Nome + " 2 1 40.00 15.00 37.50" }, Equipe.Linhas(eficiencia.Data, "Usuario", "Previsto", "Realizado", "MetragemPrevista", "MetragemRealizada", "Eficiencia"));
            // A user id that no seeded user has must return an empty first table.
            Assert.Empty(s.SelectEficienciaOperacionalTarefasFacilitiesIxranoMelsarix(e, ana.Id + 100000, null, null, dia, dia, null, null, null, null, null, null).Data.Tables[0].Rows);
        }
    }
}
