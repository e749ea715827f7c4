/*
 * Seeds a facilities schedule, protective equipment deliveries and course progress for a fresh
 * Equipe, then calls the report service from Relatorios5Tests.Servico and compares its rows with
 * what was seeded. Records are written through Cadastro.Salvar, and a field Cadastro does not set
 * is written straight through SydeRo.Context. Rows are flattened to text with Equipe.Linhas, so
 * every assertion depends on column order and value formatting. Most queries are scoped by q.E and
 * the team's filial. Where a result is not scoped that way, the test filters it by client.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.EPIs;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.SolicitacaoMaterials;
using WellaNix.Treinamento;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// ServiceWebRelatorio's facilities schedule, protective equipment and training reports over
    /// SOAP: tasks planned against done per superior and on the dashboard (day, periods, month), the
    /// analytic schedule with its photo book, the equipment deliveries with their receipt, and the
    /// course progress with the employee's training record.
    /// </summary>
    [Collection("Servidor")]
    public class CronogramaEpiCursoTests
    {
        /// <summary>
        /// Takes the shared server fixture of the Servidor collection but keeps nothing from it;
        /// the tests reach the service through a static property.
        /// </summary>
        public CronogramaEpiCursoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TarefasDoCronogramaPorSuperiorNoDashboardENoAnalitico()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            // The superior is created outside the filial and A reports to him, so the superior
            // report groups A's tasks under his name.
            var chefe = q.Usuario("Chefe", naFilial: false);
            var ana = q.Usuario("A", superior: chefe);
            var sede = q.Loja("Sede");
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Cronograma "), IdCliente = sede.Id, IdEmpresa = q.E });
            var agenda = q.Agenda(ana, dia);
            // Each call adds one task to the schedule and plans it on A's daily agenda. The three
            // calls give two morning tasks and one afternoon task, which the period and month
            // figures below count.
            FacilitiesCronogramaTarefasAgenda Planejar(string periodo, int ordem)
            {
                var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Tarefa " + ordem, Periodo = periodo, Metragem = 10 });
                return Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = tarefa.Id, IdAgenda = agenda.Id, Ordem = ordem, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            }
            var feita = Planejar("Manhã", 1);
            var justificada = Planejar("Manhã", 2);
            Planejar("Tarde", 3);
            // Only the first task gets a finished answer. Its GUID is what the photo below hangs
            // from, and its link to the planned row ties the answer to the agenda.
            var resposta = Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas
            {
                IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = feita.IdFacilitiesCronogramaTarefas, IdUsuario = ana.Id, IdCliente = sede.Id, IdEmpresa = q.E,
                IdTipoRealizacao = (int)EnumTipoRealizacaoCronogramaTarefa.Finalizado, Metragem = 8, DataInicio = dia.AddHours(8), DataTermino = dia.AddHours(9), IdFacilitiesCronogramaTarefaAgenda = feita.Id, GUID = Guid.NewGuid().ToString(),
            });
            // The second task gets a justification instead of an answer, and the third is left
            // with neither.
            Cadastro.Salvar(new AgendaFacilitiesCronogramaTarefasJustificativa { IdAgenda = agenda.Id, IdUsuario = ana.Id, IdFacilitiesCronogramaTarefas = justificada.IdFacilitiesCronogramaTarefas, Justificativa = "Sem acesso" });
            Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = resposta.GUID, Imagem = "sala.jpg", Observacao = "Limpa" });
            var s = Relatorios5Tests.Servico;
            int[] filial = { q.Filial.Id };

            // Expected: three tasks planned for the superior's team and one done.
            var superior = s.SelectFacilitiesRealizadoSuperior(q.E, chefe.Id, null, null, filial, null, null, null, null, null, dia, dia);
            Assert.True(superior.Sucesso, superior.Mensagem);
            Assert.Equal(new[] { chefe.Nome + " 3 1" }, Equipe.Linhas(superior.Data, "Superior", "Previsto", "Realizado"));
            var tarefas = s.SelectRespostaFacilitiesCronogramaTarefas(q.E, 0, dia);
            Assert.True(tarefas.Sucesso, tarefas.Mensagem);
            // The day's dashboard returns one row per status in this fixed order, each with its
            // own percentage.
            Assert.Equal(new[] { "Concluída 100", "Não realizada 0", "Pendente 0" }, tarefas.Data.Select(t => t.Realizado + " " + t.Porcentagem).ToArray());
            // Per period: morning is 1 of 2, giving 50, and afternoon is 0 of 1, giving 0. Rows
            // are filtered to the Sede client because the call is not restricted to it.
            Assert.Equal(new[] { "Manhã 1 de 2 50", "Tarde 0 de 1 0" }, s.SelectRespostaFacilitiesCronogramaTarefasPorPeriodo(q.E, 0, dia).Data.Where(t => t.IdCliente == sede.Id).Select(t => $"{t.Periodo} {t.Realizado} {t.Porcentagem}").ToArray());
            var mes = s.SelectRespostaFacilitiesCronogramaTarefasGerais(q.E, 0, dia).Data.Single(t => t.IdCliente == sede.Id);
            // Month view: 1 of the 3 tasks, which the service reports as 33, with the reference
            // month written MM/yyyy.
            Assert.Equal(new object[] { "1 de 3", 33, dia.ToString("MM/yyyy") }, new object[] { mes.Realizado, mes.Porcentagem, mes.DataReferencia });

            var analitico = s.SelectRelatorioCronogramaAnalitico(q.E, chefe.Id, null, null, filial, null, new[] { ana.Id }, null, new[] { sede.Id }, dia, dia);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // Only the finished task appears in the analytic report; the justified and untouched
            // tasks give no row.
            Assert.Equal(new[] { ana.Nome + " Tarefa 1 Finalizado" }, Equipe.Linhas(analitico.Data, "Usuario", "Tarefa", "Realizacao"));
            var book = s.SelectBookImagensCronograma(q.E, chefe.Id, null, null, filial, null, null, null, null, dia, dia);
            Assert.True(book.Sucesso, book.Mensagem);
            // The book holds exactly the one image attached to the answer's GUID, labelled with
            // the client, the executor and her superior.
            var foto = Assert.Single(book.Data);
            Assert.Equal(new[] { "Limpa", sede.Nome, ana.Nome, chefe.Nome }, new[] { foto.Observacao, foto.Cliente, foto.Executor, foto.Superior });
            // Only the end of the path is compared, so any location in front of the file name is
            // accepted.
            Assert.EndsWith("sala.jpg", foto.Imagem);
        }

        [Fact]
        public void EntregasDeEPIComORecibo()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A"); var bia = q.Usuario("B");
            var loja = q.Loja("Setor");
            var luva = Cadastro.Salvar(new Material { Nome = "Luva", CA = "12345", IdEmpresa = q.E });
            // Records a delivery of two gloves to the given user at the store with the status
            // passed in; A's delivery is received and B's is only available.
            EstoqueEPI Entregar(WellaNix.Usuarios.Usuario u, int status) => Cadastro.Salvar(new EstoqueEPI { IdMaterial = luva.Id, Qtde = 2, IdTipoStatusEstoqueEPI = status, IdCliente = loja.Id, IdEmpresa = q.E, IdUsuarioInclusao = u.Id, IdUsuario = u.Id, IdAtualizacaoEstoqueEPI = (int)EnumAtualizacaoEstoqueEPI.Manual });
            var assinada = Entregar(ana, (int)EnumTipoStatusEstoqueEPI.Recebido);
            Entregar(bia, (int)EnumTipoStatusEstoqueEPI.Disponivel);
            // The receipt is linked to A's delivery, and the signature image is linked to the
            // receipt through its GUID. This chain turns A's Assinado column into Sim, while B's
            // stays Não.
            var recibo = Cadastro.Salvar(new RespostaMidiaEPI { IdUsuario = ana.Id, IdEmpresa = q.E, IdEstoqueEPI = assinada.Id, GUID = Guid.NewGuid().ToString() });
            Cadastro.Salvar(new ImagemFuncionalidadeIndicador { TabelaPrimeiroNivelGUID = recibo.GUID, Imagem = "assinatura.png" });
            var s = Relatorios5Tests.Servico;

            var analitico = s.SelectRelatorioEPIAnalitico(q.E, ana.Id, null, null, new[] { q.Filial.Id }, null, null, null, dia, dia);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            Assert.Equal(new[] { ana.Nome + " Luva 12345 Recebido Sim", bia.Nome + " Luva 12345 Disponivel Não" }, Equipe.Linhas(analitico.Data, "Usuario", "Material", "CA", "Status", "Assinado"));
            // The PDF is filtered to A, so B's unsigned delivery is absent. The single row carries
            // the store as sector and the date as dd/MM/yyyy.
            var pdf = s.SelectRelatorioEpiPdf(q.E, ana.Id, null, null, null, new[] { ana.Id }, null, null, dia, dia);
            Assert.True(pdf.Sucesso, pdf.Mensagem);
            var linha = Assert.Single(pdf.Data);
            Assert.Equal(new[] { loja.Nome, ana.Nome, "Luva", dia.ToString("dd/MM/yyyy") }, new[] { linha.Setor, linha.Empregado, linha.Material, linha.Data });
            Assert.EndsWith("assinatura.png", linha.Assinatura);
        }

        [Fact]
        public void ProgressoDosCursosEFichaDoEmpregado()
        {
            var q = new Equipe();
            DateTime dia = DateTime.Today;
            var ana = q.Usuario("A"); var bia = q.Usuario("B");
            // B's CPF is written straight through the data context after she was created, so her
            // employee record carries one.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<WellaNix.Usuarios.Usuario>().Find(bia.Id).CPF = "98765432100";
                contexto.SaveChanges();
            }
            var curso = Cadastro.Salvar(new Curso { Nome = Cadastro.Unico("Curso "), IdEmpresa = q.E });
            var modulo = Cadastro.Salvar(new ModuloCurso { Nome = "Módulo 1", IdCurso = curso.Id });
            EtapaModuloCurso Etapa(string nome, int ordem, EnumTipoEtapaModuloCurso tipo) => Cadastro.Salvar(new EtapaModuloCurso { Nome = nome, IdModuloCurso = modulo.Id, Ordem = ordem, IdTipoEtapaModuloCurso = (int)tipo });
            var video = Etapa("Vídeo", 1, EnumTipoEtapaModuloCurso.Video);
            var prova = Etapa("Prova", 2, EnumTipoEtapaModuloCurso.Avaliacao);
            // Every progress row below points to this stored return.
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            // Realization time is the day plus the step's order in hours, so the video falls at
            // 01:00 and the exam at 02:00. Concluido decides the status: true shows Concluído and
            // false shows Em andamento.
            ProgressoEtapaModuloCurso Progresso(WellaNix.Usuarios.Usuario u, EtapaModuloCurso e, bool concluido) => Cadastro.Salvar(new ProgressoEtapaModuloCurso { IdEtapaModuloCurso = e.Id, IdEmpresa = q.E, IdFilial = q.Filial.Id, IdUsuario = u.Id, Concluido = concluido, Tempo = "10", IdJsonRetorno = json.Id, DataEnvio = dia, DataRealizacao = dia.AddHours(e.Ordem) });
            Progresso(ana, video, true);
            var feita = Progresso(ana, prova, false);
            Progresso(bia, video, true);
            // A course form is answered to obtain a question. Its id and the criterion below are
            // tied, with grade 7, to A's unfinished exam step.
            var pergunta = q.Responder(q.Visitar(ana, q.Loja("L"), dia), EnumTipoFormulario.Curso, "");
            var certo = Cadastro.Salvar(new Criterio { Nome = "Resposta B", IdEmpresa = q.E });
            Cadastro.Salvar(new ProgressoEtapaModuloCursoQuestionario { IdProgressoEtapaModuloCurso = feita.Id, IdQuestionario = pergunta.IdQuestionario, IdCriterio = certo.Id, Nota = 7 });
            var s = Relatorios5Tests.Servico;

            var progresso = s.SelectRelatorioProgressoCurso(q.E, ana.Id, null, null, new[] { q.Filial.Id }, new[] { ana.Id }, dia, dia);
            Assert.True(progresso.Sucesso, progresso.Mensagem);
            Assert.Equal(new[] { "Vídeo Video Concluído", "Prova Avaliacao Em andamento" }, Equipe.Linhas(progresso.Data, "Etapa", "TipoEtapa", "Status"));
            var ficha = s.SelectRelatorioProgressoCursoPDF(q.E, ana.Id, null, null, null, null, dia, dia);
            Assert.True(ficha.Sucesso, ficha.Mensagem);
            // With no user filter, the record covers both employees that have progress, A first.
            Assert.Equal(new[] { ana.Nome, bia.Nome }, ficha.Data.Select(f => f.Empregado).ToArray());
            // A's video step has neither answer nor grade, which leaves two blanks after its name.
            // The exam shows the criterion name and the grade with two decimals.
            Assert.Equal(new[] { "Vídeo  ", "Prova Resposta B 7.00" }, ficha.Data[0].ListaRelatorioProgressoCursoPDFDetalhe.Select(d => $"{d.Etapa} {d.Resposta} {d.Nota}").ToArray());
        }
    }
}
