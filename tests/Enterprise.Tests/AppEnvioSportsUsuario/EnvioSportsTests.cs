/*
 * Posts the teacher app's class sends to ServiceAppEnvio and then reads the database to check what
 * was kept. Aula builds the common body: it saves a school, a check-in for the teacher at that
 * school and the structure rows, then returns the body together with the check-in so a test can
 * compare the stored link. Enviar joins that body with the operation's own lists and posts it, so
 * every send in a test shares the same class GUID. Each test asserts the reply's Sucesso first,
 * then opens its own context to read the rows.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// What the teacher's app sends through ServiceAppEnvio about a class, tied to the check-in it
    /// made at the school: the roll call (ProcessoChamada, a resend updates who came) and the
    /// students' performance evaluation with its indicators (ProcessoAvaliacaoPerformance).
    /// </summary>
    [Collection("Servidor")]
    public class EnvioSportsTests
    {
        /// <summary>
        /// The fixture is only received; sharing the Servidor collection makes these tests run one
        /// after another rather than in parallel with the other server tests.
        /// </summary>
        public EnvioSportsTests(ServidorFixture servidor)
        {
        }

        /// <summary>The teacher's check-in at a school, with the structure ids a class send carries.</summary>
        static object Aula(Empresa empresa, WellaNix.Usuarios.Usuario professor, string guid, out CheckFuncionalidade check)
        {
            var escola = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
            // The check-in gets a GUID of its own, separate from the send's guid. The body points
            // at it through GUIDCheckFuncionalidade, and the out parameter lets the caller compare
            // IdCheckFuncionalidade on the stored row.
            check = Cadastro.Salvar(new CheckFuncionalidade { IdEmpresa = empresa.Id, IdCliente = escola.Id, IdUsuario = professor.Id, CheckIn = DateTime.Now, GUID = Guid.NewGuid().ToString() });
            // A Regional needs an IdCanal, so a channel is saved first.
            var canal = Cadastro.Salvar(new Canal { Nome = "Canal", IdEmpresa = empresa.Id });
            // DataEnvio and DataRealizacao travel as day-first strings, and the tests expect
            // DataRealizacao back as 09:00 of that day. The body carries no IdEmpresa field.
            return new
            {
                IdUsuario = professor.Id, GUID = guid, GUIDCheckFuncionalidade = check.GUID, DataEnvio = "07/04/2026 10:00:00", DataRealizacao = "07/04/2026 09:00:00",
                IdDiretoria = Cadastro.Salvar(new Diretoria { Nome = "D", Descricao = "D", IdEmpresa = empresa.Id }).Id,
                IdRegional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id }).Id,
                IdFilial = Cadastro.Salvar(new Filial { Nome = "F", Codigo = "F", Descricao = "F", IdEmpresa = empresa.Id }).Id,
            };
        }

        /// <summary>
        /// Serializes the class body and merges the extra object into it. The extra's keys are list
        /// names the class body lacks, so nothing is overwritten and one flat JSON object goes to
        /// ServiceAppEnvio.svc/ plus the operation.
        /// </summary>
        static JObject Enviar(string operacao, object aula, object extra)
        {
            var corpo = JObject.FromObject(aula);
            corpo.Merge(JObject.FromObject(extra));
            return App.Post("ServiceAppEnvio.svc/" + operacao, corpo);
        }

        [Fact]
        public void ChamadaDaAulaComPresentesEAusentes()
        {
            var empresa = Cadastro.Empresa();
            var professor = Cadastro.Usuario(empresa, "x");
            var ana = SportsPerfilTests.Aluno(empresa, "Ana");
            var bia = SportsPerfilTests.Aluno(empresa, "Bia");
            var guid = Guid.NewGuid().ToString();
            var aula = Aula(empresa, professor, guid, out var check);

            // The first send marks one student present and the other absent, and each student line
            // has its own GUID built from the class guid.
            var chamada = Enviar("InsertChamada", aula, new { ListaChamadaAluno = new[] { new { IdAluno = ana.Id, Presente = true, Ausente = false, GUID = guid + "a" }, new { IdAluno = bia.Id, Presente = false, Ausente = true, GUID = guid + "b" } } });
            // The resend reuses the class GUID and the second student's line GUID, guid + "b". It
            // marks that student present and leaves Ausente out entirely.
            var reenvio = Enviar("InsertChamada", aula, new { ListaChamadaAluno = new[] { new { IdAluno = bia.Id, Presente = true, GUID = guid + "b" } } });

            Assert.True((bool)chamada["Sucesso"], (string)chamada["Mensagem"]);
            Assert.True((bool)reenvio["Sucesso"], (string)reenvio["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                // Single proves the resend added no second roll call for the same GUID.
                var salva = contexto.Chamadas.Single(c => c.GUID == guid);
                Assert.Equal(check.Id, salva.IdCheckFuncionalidade);
                Assert.Equal(new DateTime(2026, 4, 7, 9, 0, 0), salva.DataRealizacao);
                // Ordering by IdAluno puts the first-saved student first, which both the expected
                // array and alunos[1] rely on.
                var alunos = contexto.ChamadaAlunos.Where(a => a.IdChamada == salva.Id).OrderBy(a => a.IdAluno).ToList();
                Assert.Equal(new[] { ana.Id, bia.Id }, alunos.Select(a => a.IdAluno));
                // Both rows present means the resend changed the second student's existing line,
                // matched by its GUID, rather than adding a new one.
                Assert.True(alunos.All(a => a.Presente));
                // The resend carried no Ausente, yet the line ends with Ausente false.
                Assert.False(alunos[1].Ausente);
            }
        }

        [Fact]
        public void AvaliacaoDePerformanceDosAlunosComIndicadores()
        {
            var empresa = Cadastro.Empresa();
            var professor = Cadastro.Usuario(empresa, "x");
            var ana = SportsPerfilTests.Aluno(empresa, "Ana");
            var velocidade = Cadastro.Salvar(new IndicadorPerformance { Nome = "Velocidade", IdEmpresa = empresa.Id });
            var guid = Guid.NewGuid().ToString();
            var aula = Aula(empresa, professor, guid, out var check);

            // Indicators sit inside each student line and every level has its own GUID, so one
            // send writes three linked rows: the evaluation, the student line and the indicator
            // value.
            var resposta = Enviar("InsertAvaliacaoPerformance", aula, new
            {
                ListaAvaliacaoPerformanceAluno = new[] { new { IdAluno = ana.Id, GUID = guid + "a", ListaAvaliacaoPerformanceAlunoIndicador = new[] { new { IdIndicadorPerformance = velocidade.Id, Valor = 8.5m, GUID = guid + "v" } } } },
            });

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var avaliacao = contexto.AvaliacaoPerformances.Single(a => a.GUID == guid);
                // The body holds no IdEmpresa field, so this checks that the stored evaluation
                // still gets the company's id.
                Assert.Equal(empresa.Id, avaliacao.IdEmpresa);
                Assert.Equal(check.Id, avaliacao.IdCheckFuncionalidade);
                var aluno = contexto.AvaliacaoPerformanceAlunos.Single(a => a.IdAvaliacaoPerformance == avaliacao.Id);
                Assert.Equal(ana.Id, aluno.IdAluno);
                // 8.5m is sent as a decimal and must come back unchanged, with no rounding.
                Assert.Equal(8.5m, contexto.AvaliacaoPerformanceAlunoIndicadors.Single(i => i.IdAvaliacaoPerformanceAluno == aluno.Id).Valor);
            }
        }

        [Fact]
        public void AAvaliacaoReenviadaEAceitaSemSeRepetir()
        {
            var empresa = Cadastro.Empresa();
            var professor = Cadastro.Usuario(empresa, "x");
            var ana = SportsPerfilTests.Aluno(empresa, "Ana");
            var velocidade = Cadastro.Salvar(new IndicadorPerformance { Nome = "Velocidade", IdEmpresa = empresa.Id });
            var guid = Guid.NewGuid().ToString();
            var aula = Aula(empresa, professor, guid, out var check);
            var avaliacao = new
            {
                ListaAvaliacaoPerformanceAluno = new[] { new { IdAluno = ana.Id, GUID = guid + "a", ListaAvaliacaoPerformanceAlunoIndicador = new[] { new { IdIndicadorPerformance = velocidade.Id, Valor = 7m, GUID = guid + "v" } } } },
            };

            var envio = Enviar("InsertAvaliacaoPerformance", aula, avaliacao);
            // The identical body is sent a second time, with the same class GUID and the same line
            // GUIDs.
            var reenvio = Enviar("InsertAvaliacaoPerformance", aula, avaliacao);

            Assert.True((bool)envio["Sucesso"], (string)envio["Mensagem"]);
            Assert.True((bool)reenvio["Sucesso"], (string)reenvio["Mensagem"]);
            // Both sends succeed, yet only one evaluation row exists for the GUID: a resend is
            // accepted, not refused, and not stored again.
            using (var contexto = new SydeRo.Context())
                Assert.Single(contexto.AvaliacaoPerformances.Where(a => a.GUID == guid));
        }
    }
}
