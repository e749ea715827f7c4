/*
 * Builds one roll call for a teacher's class on a court at a school, with one present and one
 * absent student, then reads it back through every roll-call report of the service. Every fixture
 * row is saved straight into the database through Cadastro, while the assertions go through the
 * service proxy. The test therefore checks what the service's queries join, count and format, not
 * what was saved.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The roll-call reports over SOAP: the calls a teacher took in a period, filtered by school,
    /// staff, class and court, with their present and absent counts and exports; one call and its
    /// students; a student's calls.
    /// </summary>
    [Collection("Servidor")]
    public class ChamadaTests
    {
        /// <summary>
        /// The fixture is taken only so that xUnit starts the shared server of the "Servidor"
        /// collection before the test runs. Nothing is kept from it.
        /// </summary>
        public ChamadaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AChamadaDaTurmaVemNoRelatorioComPresentesEAusentes()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var professor = Cadastro.Usuario(empresa, "senha");
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = empresa.Id });
            var quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 1", IdTipoQuadra = tipo.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id });
            var turma = Cadastro.Salvar(new Turma { Nome = "Turma Sub-11", IdQuadra = quadra.Id, IdEmpresa = empresa.Id });
            var canal = Cadastro.Salvar(new Canal { Nome = "Canal", IdEmpresa = empresa.Id });
            // The check row supplies the IdCheckFuncionalidade that the call refers to, and its
            // school and teacher match the call's.
            var check = Cadastro.Salvar(new WellaNix.Global.CheckFuncionalidade { IdEmpresa = empresa.Id, IdCliente = escola.Id, IdUsuario = professor.Id, CheckIn = DateTime.Now, GUID = Guid.NewGuid().ToString() });
            // DataRealizacao is half an hour before DataEnvio. The report's Data column shows the
            // 08:30 time, so the report formats the realization time, not the send time.
            var chamada = Cadastro.Salvar(new Chamada
            {
                IdCheckFuncionalidade = check.Id, IdUsuario = professor.Id, IdTurma = turma.Id, DataEnvio = new DateTime(2026, 5, 4, 9, 0, 0), DataRealizacao = new DateTime(2026, 5, 4, 8, 30, 0), GUID = Guid.NewGuid().ToString(),
                IdDiretoria = Cadastro.Salvar(new Diretoria { Nome = "D", Descricao = "D", IdEmpresa = empresa.Id }).Id,
                IdRegional = Cadastro.Salvar(new Regional { Nome = "R", Descricao = "R", IdCanal = canal.Id, IdEmpresa = empresa.Id }).Id,
                IdFilial = Cadastro.Salvar(new Filial { Nome = "F", Codigo = "F", Descricao = "F", IdEmpresa = empresa.Id }).Id,
            });
            var ana = Cadastro.Salvar(new Aluno { Nome = "Ana", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            // This student is marked Presente and the next one Ausente, which gives the report its
            // counts of 1 present and 1 absent.
            Cadastro.Salvar(new ChamadaAluno { IdChamada = chamada.Id, IdAluno = ana.Id, Presente = true, GUID = "a" });
            Cadastro.Salvar(new ChamadaAluno { IdChamada = chamada.Id, IdAluno = Cadastro.Salvar(new Aluno { Nome = "Bruno", IdEmpresa = empresa.Id, IdTipoAluno = 8900 }).Id, Ausente = true, GUID = "b" });
            var maio = new DateTime(2026, 5, 1);

            // Each filter array holds exactly the ids set up above, and the 30-day window from the
            // first of the month covers the call's day. Exactly one row must come back, and
            // Assert.Single fails on zero rows or several.
            var linha = Assert.Single(s.SelectRelatorioChamada(empresa.Id, 0, new[] { escola.Id }, new[] { professor.Id }, new[] { turma.Id }, new[] { quadra.Id }, maio, maio.AddDays(30)).Data.Tables["Chamada"].Rows.Cast<DataRow>());
            Assert.Equal(new object[] { chamada.Id, "04/05/2026 08:30", escola.Nome, professor.Nome, "Turma Sub-11", "Quadra 1", 1, 1 },
                new object[] { linha["IdChamada"], linha["Data"], linha["Escola"], linha["Professor"], linha["Turma"], linha["Quadra"], linha["Presentes"], linha["Ausentes"] });
            // Null filters do no narrowing, yet a two-day window that ends before the call's day
            // returns no rows. The date range alone excludes the call.
            Assert.Empty(s.SelectRelatorioChamada(empresa.Id, 0, null, null, null, null, maio, maio.AddDays(2)).Data.Tables[0].Rows);
            Assert.Single(s.SelectRelatorioChamadaExportar(empresa.Id, 0, null, null, null, null, maio, maio.AddDays(30)).Data.Tables[0].Rows);
            Assert.Equal(escola.Nome, s.SelectChamadaPorId(empresa.Id, 0, chamada.Id).Data.Tables["Chamada"].Rows[0]["Escola"]);
            // Rows are compared by index, so the test relies on the service returning the present
            // student, who was saved first and sorts first by name, ahead of the absent one.
            var alunos = s.SelectRelatorioChamadaAluno(empresa.Id, 0, chamada.Id).Data.Tables["Alunos"].Rows.Cast<DataRow>().ToList();
            Assert.Equal(new object[] { "Ana", true, "Bruno", false }, new object[] { alunos[0]["Aluno"], alunos[0]["Presente"], alunos[1]["Aluno"], alunos[1]["Presente"] });
            // The per-student export returns one row per ChamadaAluno, so the single school filter
            // yields two rows for the one call.
            Assert.Equal(2, s.SelectRelatorioChamadaAlunoExportar(empresa.Id, 0, new[] { escola.Id }, null, null, null, maio, maio.AddDays(30)).Data.Tables["Alunos"].Rows.Count);

            // Unlike the reports above, SelectChamadaPorAluno returns typed objects in Data rather
            // than a DataSet, and this student belongs to one call only.
            var doAluno = Assert.Single(s.SelectChamadaPorAluno(empresa.Id, 0, ana.Id).Data);
            Assert.Equal(new object[] { chamada.Id, "04/05/2026 08:30", escola.Nome, "Turma Sub-11", true }, new object[] { doAluno.IdChamada, doAluno.Chamada, doAluno.Escola, doAluno.Turma, doAluno.Presente });
        }
    }
}
