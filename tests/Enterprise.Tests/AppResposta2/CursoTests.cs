/*
 * Checks the app's course endpoints against one course that has three chained steps, where the
 * user concluded the first step and has only started the second. Progress rows link the user to
 * steps. A questionnaire tied to the second step and two graded answers feed the answer sheet. The
 * expected counts, the percentages and the unlocked flags all follow from that one arrangement.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using WellaNix.Treinamento;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The user's courses in the app: the open courses with the steps the user concluded
    /// (SelectCurso), a course's steps with the user's progress, the next one opening once the one
    /// before is concluded (SelectEtapaModuloCurso), and a step's answer sheet with the share of
    /// right answers (SelectEtapaModuloCursoGabarito).
    /// </summary>
    [Collection("Servidor")]
    public class CursoTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public CursoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OCursoAsEtapasComOProgressoEOGabarito()
        {
            var v = new Visitas();
            var usuario = v.Usuario();
            int e = v.Empresa.Id;
            var curso = Cadastro.Salvar(new Curso { Nome = Cadastro.Unico("Curso "), Descricao = "Vendas", IdEmpresa = e });
            // A course whose DataFim was yesterday is closed, so SelectCurso must return only the
            // other course.
            Cadastro.Salvar(new Curso { Nome = "Encerrado", IdEmpresa = e, DataFim = DateTime.Today.AddDays(-1) });
            var modulo = Cadastro.Salvar(new ModuloCurso { Nome = "Módulo 1", IdCurso = curso.Id });
            // Every step depends on the one before it (DepedendeAnterior), so a step opens only
            // after the previous one is concluded.
            Func<string, int, EtapaModuloCurso> etapa = (nome, ordem) => Cadastro.Salvar(new EtapaModuloCurso { IdModuloCurso = modulo.Id, Nome = nome, Arquivo = nome + ".mp4", IdTipoEtapaModuloCurso = 8200, Ordem = ordem, DepedendeAnterior = true });
            var primeira = etapa("Intro", 1);
            var segunda = etapa("Prova", 2);
            var terceira = etapa("Final", 3);
            var questionario = v.Questionario(EnumTipoFormulario.Coaching);
            // The questionnaire is tied to the second step only, so only that step reports an
            // IdFormulario and has an answer sheet.
            Cadastro.Salvar(new FormularioEtapaModuloCurso { IdFormulario = questionario.IdFormulario, IdEtapaModuloCurso = segunda.Id });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
            // Each progress row ties the user to one step, with a time of "05:00" and a concluded
            // flag. The JSON return row it points to is shared.
            Func<EtapaModuloCurso, bool, ProgressoEtapaModuloCurso> progresso = (et, concluido) => Cadastro.Salvar(new ProgressoEtapaModuloCurso { IdEtapaModuloCurso = et.Id, IdEmpresa = e, IdUsuario = usuario.Id, Tempo = "05:00", Concluido = concluido, IdJsonRetorno = json.Id, DataEnvio = DateTime.Now, DataRealizacao = DateTime.Now, GUID = et.Nome });
            progresso(primeira, true);
            // The second step has progress that is not concluded, so it counts as opened but not
            // done.
            var prova = progresso(segunda, false);
            Func<string, Criterio> criterio = nome => Cadastro.Salvar(new Criterio { Nome = nome, IdEmpresa = e });
            var certo = criterio("Certo");
            var errado = criterio("Errado");
            // Only the first question gets a criterion marked correct. The second question has
            // none, which is why its correct criterion is read back as 0.
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = questionario.Id, IdCriterio = certo.Id, IdTipoCriterio = 3100, Correta = true });
            var segundaQuestao = Cadastro.Salvar(new Questionario { Nome = "Q2", IdFormulario = questionario.IdFormulario, IdPasso = questionario.IdPasso, IdTipoQuestionario = 500, Ordem = 2 });
            // These two answers give one right answer, on the first question, and one wrong
            // answer, on the second.
            Cadastro.Salvar(new ProgressoEtapaModuloCursoQuestionario { IdProgressoEtapaModuloCurso = prova.Id, IdQuestionario = questionario.Id, IdCriterio = certo.Id, Correta = true, GUID = "a" });
            Cadastro.Salvar(new ProgressoEtapaModuloCursoQuestionario { IdProgressoEtapaModuloCurso = prova.Id, IdQuestionario = segundaQuestao.Id, IdCriterio = errado.Id, GUID = "b" });
            string u = "&IdUsuario=" + usuario.Id;

            // The closed course is filtered out, so exactly one course is left.
            var lido = Assert.Single(App.Lista("SelectCurso?IdEmpresa=" + e + u));
            // One concluded step out of three gives EtapasRealizadas 1 and TotalEtapas 3.
            // PorcentagemRealizado is then 1 / 3 × 100, which rounds to 33.33.
            Assert.Equal(new[] { curso.Nome, "1", "3" }, new[] { (string)lido["Nome"], (string)lido["EtapasRealizadas"], (string)lido["TotalEtapas"] });
            Assert.Equal(33.33, Math.Round((double)lido["PorcentagemRealizado"], 2));

            var etapas = App.Lista("SelectEtapaModuloCurso?IdCurso=" + curso.Id + u);
            // Intro is concluded and open. Prova opens because Intro is concluded, but it is not
            // done yet. Final stays locked because Prova is not concluded.
            Assert.Equal(new[] { "Intro True True", "Prova True False", "Final False False" }, etapas.Select(x => x["Nome"] + " " + x["Liberado"] + " " + x["Concluido"]));
            // The file name comes back joined to the server's file base address. Tempo is taken
            // from the user's progress on that step, and Modulo is the module's name.
            Assert.Equal(new[] { "http://127.0.0.1:8080/arquivos/Prova.mp4", questionario.IdFormulario.ToString(), "05:00", "Módulo 1" }, new[] { "Arquivo", "IdFormulario", "Tempo", "Modulo" }.Select(k => (string)etapas[1][k]));

            var gabarito = App.Dados("SelectEtapaModuloCursoGabarito?IdEtapaModuloCurso=" + segunda.Id + u);
            // Two answered questions with one right answer give a total of 2, a hit count of 1 and
            // a rate of 1 / 2 = 50%.
            Assert.Equal(new[] { "2", "1", "50" }, new[] { (string)gabarito["QtdeTotal"], (string)gabarito["QtdeAcertos"], ((decimal)gabarito["PortentagemAcertos"]).ToString("0") });
            // The right answer reports its criterion as both the chosen and the correct one. The
            // wrong answer reports 0 as the correct criterion, because its question has no correct
            // criterion.
            Assert.Equal(new[] { certo.Id + " " + certo.Id + " True", errado.Id + " 0 False" }, gabarito["ListaEtapaModuloCursoGabaritoDetalhe"].Select(x => x["IdCriterio"] + " " + x["IdCriterioCorreto"] + " " + x["Correta"]));
        }
    }
}
