/*
 * Builds one course for a student and follows it through the app. The course has a video step and
 * an evaluation step, whose form holds one multiple-choice question with a right and a wrong
 * option. The student sends progress for both steps, the evaluation twice under one GUID. The
 * lists are then read again for the counts, the unlocked steps and the stored answer.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Formularios;
using WellaNix.Treinamento;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The sports app's courses over JSON (ServiceAppSports): the courses with the student's
    /// progress, their steps (open or waiting on the step before), a step's quiz, the progress the
    /// app sends (ProcessoProgressoEtapaModuloCurso, also served by ServiceAppEnvio) and the answer
    /// sheet of a quiz step.
    /// </summary>
    [Collection("Servidor")]
    public class SportsTreinamentoTests
    {
        /// <summary>
        /// The fixture is received and not kept; every call goes through the static App and
        /// Cadastro helpers.
        /// </summary>
        public SportsTreinamentoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Returns only the Lista array of the reply's data, the shape shared by the three list
        /// reads in the test.
        /// </summary>
        static JToken Lista(string caminho)
        {
            return App.Dados(App.Get("ServiceAppSports.svc/" + caminho))["Lista"];
        }

        [Fact]
        public void CursoEtapasQuizProgressoEGabaritoDoAluno()
        {
            var empresa = Cadastro.Empresa();
            var aluno = SportsPerfilTests.Aluno(empresa, "Ivo");
            var curso = Cadastro.Salvar(new Curso { Nome = "Tática", Descricao = "Curso", IdEmpresa = empresa.Id });
            // A course whose DataFim was yesterday, so only Tática is listed below.
            Cadastro.Salvar(new Curso { Nome = "Antigo", IdEmpresa = empresa.Id, DataFim = DateTime.Today.AddDays(-1) });
            var modulo = Cadastro.Salvar(new ModuloCurso { Nome = "Módulo 1", IdCurso = curso.Id });
            var video = Cadastro.Salvar(new EtapaModuloCurso { IdModuloCurso = modulo.Id, Nome = "Vídeo", IdTipoEtapaModuloCurso = (int)EnumTipoEtapaModuloCurso.Video, Arquivo = "v.mp4", Ordem = 1 });
            // DepedendeAnterior locks this step until the one before it is done; Ordem 2 puts it
            // second.
            var prova = Cadastro.Salvar(new EtapaModuloCurso { IdModuloCurso = modulo.Id, Nome = "Prova", IdTipoEtapaModuloCurso = (int)EnumTipoEtapaModuloCurso.Avaliacao, Ordem = 2, DepedendeAnterior = true });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Prova", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            Cadastro.Salvar(new FormularioEtapaModuloCurso { IdFormulario = formulario.Id, IdEtapaModuloCurso = prova.Id });
            var passo = Cadastro.Salvar(new Passo { Nome = "Passo" });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = "Quanto é 2+2?", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.MultiplaEscolha, Ordem = 1, Obrigatorio = true });
            // Saves one option as a Criterio of the company and ties it to the question, worth 10
            // points when right and 0 otherwise.
            Func<string, bool, Criterio> opcao = (nome, correta) =>
            {
                var criterio = Cadastro.Salvar(new Criterio { Nome = nome, IdEmpresa = empresa.Id });
                Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = pergunta.Id, IdCriterio = criterio.Id, IdTipoCriterio = (int)EnumTipoCriterio.Padrao, Correta = correta, Pontuacao = correta ? 10 : 0 });
                return criterio;
            };
            var quatro = opcao("4", true);
            var cinco = opcao("5", false);

            var cursos = Lista("SelectCurso?IdEmpresa=" + empresa.Id + "&IdAluno=" + aluno.Id);
            var etapas = Lista("SelectEtapaModuloCurso?IdCurso=" + curso.Id + "&IdAluno=" + aluno.Id);
            var quiz = Lista("SelectQuestionario?IdFormulario=" + formulario.Id);

            Assert.Equal("Tática", (string)Assert.Single(cursos)["Nome"]);
            // TotalEtapas counts both steps of the only module; EtapasRealizadas is 0 before any
            // progress.
            Assert.Equal(2, (int)cursos[0]["TotalEtapas"]);
            Assert.Equal(0, (int)cursos[0]["EtapasRealizadas"]);
            Assert.Equal(new[] { video.Id, prova.Id }, etapas.Select(e => (int)e["Id"]));
            Assert.Equal(new[] { true, false }, etapas.Select(e => (bool)e["Liberado"]));
            // A step's Arquivo comes back with the UrlSelectArquivoCurso prefix in front of the
            // saved file name.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectArquivoCurso"] + "v.mp4", (string)etapas[0]["Arquivo"]);
            Assert.Equal(formulario.Id, (int)etapas[1]["IdFormulario"]);
            Assert.Equal("Módulo 1", (string)etapas[1]["Modulo"]);
            Assert.Equal(pergunta.Id, (int)Assert.Single(quiz)["Id"]);
            // Options are listed in the order they were saved, 4 then 5, with 4 marked right.
            Assert.Equal(new[] { "4", "5" }, quiz[0]["ListaCriterio"].Select(c => (string)c["Criterio"]));
            Assert.True((bool)quiz[0]["ListaCriterio"][0]["Correta"]);

            // Posts one finished progress record for the given step; respostas carries the quiz
            // answers and is null for the video step, which has no quiz.
            Func<EtapaModuloCurso, string, object[], JObject> progresso = (etapa, guid, respostas) => App.Post("ServiceAppSports.svc/InsertProgressoEtapaModuloCurso", new
            {
                IdEtapaModuloCurso = etapa.Id, IdEmpresa = empresa.Id, IdAluno = aluno.Id, Tempo = "00:05", Concluido = true, GUID = guid,
                DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:55:00", ListaProgressoEtapaModuloCursoQuestionario = respostas,
            });
            var guidProva = Guid.NewGuid().ToString();
            Assert.True((bool)progresso(video, Guid.NewGuid().ToString(), null)["Sucesso"]);
            var enviado = progresso(prova, guidProva, new object[] { new { IdQuestionario = pergunta.Id, IdCriterio = cinco.Id, Correta = false, GUID = Guid.NewGuid().ToString() } });
            // The second post reuses guidProva and switches to the right answer; it still reports
            // Sucesso.
            var reenviado = progresso(prova, guidProva, new object[] { new { IdQuestionario = pergunta.Id, IdCriterio = quatro.Id, Correta = true, GUID = Guid.NewGuid().ToString() } });

            Assert.True((bool)enviado["Sucesso"], (string)enviado["Mensagem"]);
            Assert.True((bool)reenviado["Sucesso"], (string)reenviado["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var salvo = contexto.ProgressoEtapaModuloCursos.Single(p => p.GUID == guidProva);
                // The DataRealizacao text is read day first, as the DateTime built here shows.
                Assert.Equal(new DateTime(2026, 3, 10, 9, 55, 0), salvo.DataRealizacao);
                // Only one record exists for the GUID and its answer is still cinco, so the resend
                // did not overwrite the first post.
                Assert.Equal(cinco.Id, contexto.ProgressoEtapaModuloCursoQuestionarios.Single(q => q.IdProgressoEtapaModuloCurso == salvo.Id).IdCriterio);
            }
            cursos = Lista("SelectCurso?IdEmpresa=" + empresa.Id + "&IdAluno=" + aluno.Id);
            etapas = Lista("SelectEtapaModuloCurso?IdCurso=" + curso.Id + "&IdAluno=" + aluno.Id);
            var gabarito = App.Dados(App.Get("ServiceAppSports.svc/SelectEtapaModuloCursoGabarito?IdEtapaModuloCurso=" + prova.Id + "&IdAluno=" + aluno.Id));

            // With both steps done, EtapasRealizadas is 2 and PorcentagemRealizado is 2 / 2 × 100
            // = 100.
            Assert.Equal(2, (int)cursos[0]["EtapasRealizadas"]);
            Assert.Equal(100.0, (double)cursos[0]["PorcentagemRealizado"]);
            // The evaluation step is unlocked now that the video step is done.
            Assert.Equal(new[] { true, true }, etapas.Select(e => (bool)e["Liberado"]));
            Assert.Equal(guidProva, (string)etapas[1]["GUID"]);
            Assert.True((bool)etapas[1]["Concluido"]);
            // The sheet counts 1 question and 0 hits, from the kept wrong answer.
            Assert.Equal(1, (int)gabarito["QtdeTotal"]);
            Assert.Equal(0, (int)gabarito["QtdeAcertos"]);
            var resposta = Assert.Single(gabarito["ListaEtapaModuloCursoGabaritoDetalhe"]);
            Assert.Equal("5", (string)resposta["Criterio"]);
            // The line pairs the chosen option, 5, with the right one, 4, by id and by name.
            Assert.Equal(quatro.Id, (int)resposta["IdCriterioCorreto"]);
            Assert.Equal("4", (string)resposta["CriterioCorreto"]);
            Assert.False((bool)resposta["Correta"]);
        }
    }
}
