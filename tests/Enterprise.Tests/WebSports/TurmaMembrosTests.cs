/*
 * Checks class membership for students and staff on one fresh school. The student and the teacher
 * are first tied to the school, because the Geral lists filter by school and a second school sees
 * neither of them. Then both are added to the class, read through every list and turned off.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// Who is in a class over SOAP: its students (enrolled with InsertAlunoTurma) and its staff
    /// (InsertFuncionarioTurma, once each), listed per class, per school and per student, and taken
    /// out of the lists by their toggles.
    /// </summary>
    [Collection("Servidor")]
    public class TurmaMembrosTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection.
        /// </summary>
        public TurmaMembrosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AlunosEFuncionariosDaTurmaSaoListadosAteSeremDesativados()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var turma = Cadastro.Salvar(new Turma { Nome = "Turma Sub-9", IdCliente = escola.Id, IdEmpresa = empresa.Id });
            var aluno = Cadastro.Salvar(new Aluno { Nome = "Davi", Matricula = "261", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            Cadastro.Salvar(new AlunoCliente { IdAluno = aluno.Id, IdCliente = escola.Id });
            var professor = Cadastro.Usuario(empresa, "senha");
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = professor.Id, IdCliente = escola.Id });

            var matricula = Web.Id(s.InsertAlunoTurma(new AlunoTurmaDTO { IdAluno = aluno.Id, IdTurma = turma.Id }));
            var vinculo = Web.Id(s.InsertFuncionarioTurma(new FuncionarioTurmaDTO { Idusuario = professor.Id, IdTurma = turma.Id }));
            // The staff link is unique per user and class, so repeating it returns
            // txtRegistroDuplicado.
            Assert.Equal("txtRegistroDuplicado", s.InsertFuncionarioTurma(new FuncionarioTurmaDTO { Idusuario = professor.Id, IdTurma = turma.Id }).Mensagem);

            Assert.Equal("Davi", Assert.Single(s.SelectAlunoTurmaPorTurma(0, empresa.Id, turma.Id).Data).Aluno.Nome);
            var geral = Assert.Single(s.SelectAlunoTurmaPorTurmaGeral(0, turma.Id, empresa.Id, escola.Id).Data);
            // Geral rows carry the enrolment id, the student's id, name and Matricula.
            Assert.Equal(new object[] { matricula, aluno.Id, "Davi", "261" }, new object[] { geral.Id, geral.IdAluno, geral.Nome, geral.Matricula });
            // A second school sees no students in this class.
            Assert.Empty(s.SelectAlunoTurmaPorTurmaGeral(0, turma.Id, empresa.Id, Web.Escola(empresa).Id).Data);
            Assert.Equal("Turma Sub-9", Assert.Single(s.SelectAlunoTurmaPorAluno(aluno.Id, 0, empresa.Id).Data).Turma.Nome);
            Assert.Equal(professor.Nome, Assert.Single(s.SelectFuncionarioTurmaPorTurma(0, empresa.Id, turma.Id).Data).Usuario.Nome);
            var funcionario = Assert.Single(s.SelectFuncionarioTurmaPorTurmaGeral(0, turma.Id, empresa.Id, escola.Id).Data);
            Assert.Equal(new object[] { vinculo, professor.Id, professor.Nome }, new object[] { funcionario.Id, funcionario.IdFuncionario, funcionario.Nome });

            Assert.True(s.AtivarDesativarAlunoTurma(matricula, 0, empresa.Id).Sucesso);
            Assert.True(s.AtivarDesativarFuncionarioTurma(vinculo, 0, empresa.Id).Sucesso);
            Assert.Empty(s.SelectAlunoTurmaPorTurma(0, empresa.Id, turma.Id).Data);
            Assert.Empty(s.SelectAlunoTurmaPorAluno(aluno.Id, 0, empresa.Id).Data);
            // Even with 0 as the school, the Geral staff list is empty once the link is turned
            // off.
            Assert.Empty(s.SelectFuncionarioTurmaPorTurmaGeral(0, turma.Id, empresa.Id, 0).Data);
        }
    }
}
