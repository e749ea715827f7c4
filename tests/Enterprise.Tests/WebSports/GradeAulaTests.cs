/*
 * Runs the timetable service end to end: each test builds its own school, teacher, court and class
 * with Cadastro, calls the object from Web.Servico and checks each reply's Sucesso, Mensagem and
 * Data. Weekday ids are worked out from today's date, so the agenda and calendar checks land on
 * today. In the first test the order matters: the slot must be saved before the clash check, the
 * calendar read and the toggle, because each later step reads what the earlier one wrote.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// The school timetable over SOAP: a slot is saved on each chosen weekday (ProcessoInsertUpdateGradeAula)
    /// after SelectHoraTermino computes its end and finds the court free; a new slot puts its classes
    /// in the agenda until the end of the year, and turning the slot off takes them out again; the
    /// timetable views, the calendar and the classes linked to a slot read it back.
    /// </summary>
    [Collection("Servidor")]
    public class GradeAulaTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection, and classes in that
        /// collection do not run in parallel with each other.
        /// </summary>
        public GradeAulaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Weekday id for today: 5900 plus DayOfWeek, with Sunday as 0, so a Wednesday gives 5903.
        /// The Terca read of 5902 and the Sabado read of 5906 in these tests follow the same
        /// numbering.
        /// </summary>
        static readonly int Hoje = 5900 + (int)DateTime.Today.DayOfWeek;

        /// <summary>
        /// Holds the rows one test builds, so the helpers and asserts can use their ids without
        /// looking them up.
        /// </summary>
        class Cenario
        {
            public WellaNix.Global.Empresa Empresa;
            public WellaNix.Clientes.Cliente Escola;
            public WellaNix.Usuarios.Usuario Professor;
            public CategoriaTurma Categoria;
            public Quadra Quadra;
            public Turma Turma;
            public TipoAgendaSports Aula;
        }

        /// <summary>
        /// Builds the rows in dependency order. The company comes first, then the school, teacher
        /// and category. The court needs its type and the school, and the class needs the court and
        /// the category. One student is enrolled in the class. The category's 60-minute lesson is
        /// what turns 08:00 into 09:00, and the one student is what later counts as a filled place.
        /// </summary>
        static Cenario Montar()
        {
            var c = new Cenario { Empresa = Cadastro.Empresa() };
            c.Escola = Web.Escola(c.Empresa);
            c.Professor = Cadastro.Usuario(c.Empresa, "senha");
            c.Categoria = Cadastro.Salvar(new CategoriaTurma { Nome = "Sub-13", DuracaoAula = 60, IdEmpresa = c.Empresa.Id });
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = c.Empresa.Id });
            c.Quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 1", IdTipoQuadra = tipo.Id, IdCliente = c.Escola.Id, IdEmpresa = c.Empresa.Id });
            c.Turma = Cadastro.Salvar(new Turma { Nome = "Turma A", IdQuadra = c.Quadra.Id, IdCategoriaTurma = c.Categoria.Id, IdEmpresa = c.Empresa.Id });
            Cadastro.Salvar(new AlunoTurma { IdAluno = Cadastro.Salvar(new Aluno { Nome = "Caio", IdEmpresa = c.Empresa.Id, IdTipoAluno = 8900 }).Id, IdTurma = c.Turma.Id });
            // The calendar check expects this type's colour and id on the generated event, and its
            // description in the event title.
            c.Aula = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Aula", Cor = "#4680ff", Aula = true, IdCliente = c.Escola.Id, IdEmpresa = c.Empresa.Id });
            return c;
        }

        /// <summary>
        /// Builds a save request for an 08:00 to 09:00 slot on every weekday id given. One row is
        /// stored per day, so two days give the two rows counted below.
        /// </summary>
        static GradeAulaCadastroDTO Grade(Cenario c, params int[] dias)
        {
            return new GradeAulaCadastroDTO
            {
                IdDiaSemana = dias, IdTipoGrade = 8000, IdCliente = c.Escola.Id, IdTurma = c.Turma.Id, IdQuadra = c.Quadra.Id,
                IdProfessor = c.Professor.Id, IdCategoriaTurma = c.Categoria.Id, HoraInicio = "08:00", HoraTermino = "09:00", IdEmpresa = c.Empresa.Id,
            };
        }

        [Fact]
        public void AGradeSalvaPoeAsAulasNaAgendaQueSaemQuandoEDesativada()
        {
            var s = Web.Servico();
            var c = Montar();
            Assert.Equal("Domingo", s.SelectComboDiasSemana(0, c.Empresa.Id).Data.First().Nome);
            Assert.Contains(s.SelectProfessorPorEmpresa(0, c.Empresa.Id).Data, u => u.Id == c.Professor.Id);
            // The end time comes from the start plus the category's lesson length: 08:00 gives
            // 09:00 while the court is still free.
            Assert.Equal("09:00", s.SelectHoraTermino(0, c.Empresa.Id, new[] { Hoje }, c.Escola.Id, c.Categoria.Id, c.Quadra.Id, c.Turma.Id, "08:00", "").Data);

            // Saves today and the next weekday. (Hoje - 5900 + 1) % 7 wraps the week, so on a
            // Saturday (5906) the second day is 5900.
            Assert.True(s.InsertUpdateGradeAula(Grade(c, Hoje, 5900 + (Hoje - 5900 + 1) % 7)).Sucesso);

            // An 08:30 start on the same court and day overlaps the 08:00 to 09:00 slot just
            // saved, so it is refused even with 0 passed for the class.
            var ocupada = s.SelectHoraTermino(0, c.Empresa.Id, new[] { Hoje }, c.Escola.Id, c.Categoria.Id, c.Quadra.Id, 0, "08:30", "");
            Assert.False(ocupada.Sucesso);
            Assert.Equal("A quadra ou a turma já tem aula neste horário.", ocupada.Mensagem);
            var grades = s.SelectGradeAula(c.Professor.Id, c.Empresa.Id, "").Data;
            Assert.Equal(2, grades.Count);
            var hoje = grades.Single(g => g.IdDiaSemana == Hoje);
            Assert.Equal(new object[] { c.Escola.Nome, c.Professor.Nome, "Pratica" }, new object[] { hoje.Cliente, hoje.Professor, hoje.TipoGrade });
            var form = s.SelectGradeAulaPorId(hoje.Id, 0, c.Empresa.Id).Data;
            Assert.Equal(new object[] { c.Turma.Id, c.Professor.Id, "08:00", "09:00" }, new object[] { form.IdTurma, form.IdProfessor, form.HoraInicio, form.HoraTermino });

            var evento = s.SelectGradeAulaCalendario(c.Escola.Id, 0, c.Empresa.Id).Data.First();
            // The event's start and end are today's date in yyyy-MM-dd form joined with the slot
            // times.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + "T08:00:00", evento.start);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + "T09:00:00", evento.end);
            Assert.Equal(new object[] { "Aula - Turma A", "#4680ff", c.Aula.Id.ToString() }, new object[] { evento.title, evento.backgroundColor, evento.idTipoAgendaSports });
            // The event id is the agenda row id as text. Validating that generated class reports
            // the key txtPrevisaoAula instead of success.
            var validacao = s.ValidaAgendaSports(int.Parse(evento.id), 0, c.Empresa.Id);
            Assert.False(validacao.Sucesso);
            Assert.Equal("txtPrevisaoAula", validacao.Mensagem);

            // Turning today's slot off removes its classes from the calendar. The row stays listed
            // with Ativo false, so the toggle does not delete it.
            Assert.True(s.AtivarDesativarGradeAula(hoje.Id, 0, c.Empresa.Id).Sucesso);
            Assert.DoesNotContain(s.SelectGradeAulaCalendario(c.Escola.Id, 0, c.Empresa.Id).Data, e => e.start.StartsWith(DateTime.Today.ToString("yyyy-MM-dd")));
            Assert.False(s.SelectGradeAula(c.Professor.Id, c.Empresa.Id, "").Data.Single(g => g.Id == hoje.Id).Ativo);
        }

        [Fact]
        public void AsVisoesDaGradeMostramAsAulasDoDia()
        {
            var s = Web.Servico();
            var c = Montar();
            Assert.True(s.InsertUpdateGradeAula(Grade(c, Hoje)).Sucesso);

            var fixa = Assert.Single(s.SelectGradeAulaFixa(c.Escola.Id, 0, c.Empresa.Id).Data);
            Assert.Equal(new object[] { Hoje, "Turma A", "08:00" }, new object[] { fixa.IdDiaSemana, fixa.Turma, fixa.HoraInicio });
            var aluno = Assert.Single(s.SelectGradeAulaAluno(0, c.Empresa.Id, c.Escola.Id, Hoje).Data);
            // QtdeVagasPreenchidas is 1 because Montar enrolled exactly one student in the class.
            Assert.Equal(new object[] { "Turma A", "Quadra 1", "Sub-13", c.Professor.Nome, 1 }, new object[] { aluno.Turma, aluno.Quadra, aluno.CategoriaTurma, aluno.Professor, aluno.QtdeVagasPreenchidas });
            // Passing 0 as the school still returns the one row in the school view.
            Assert.Equal("Quadra 1", Assert.Single(s.SelectGradeAulaEscola(0, c.Empresa.Id, 0, Hoje).Data).Quadra);
            Assert.Equal(c.Professor.Nome, Assert.Single(s.SelectGradeAulaProfessor(0, c.Empresa.Id, c.Escola.Id, Hoje).Data).Professor);
            // The next weekday has no slot, so the teacher view is empty there, which shows the
            // day filter is applied.
            Assert.Empty(s.SelectGradeAulaProfessor(0, c.Empresa.Id, c.Escola.Id, 5900 + (Hoje - 5900 + 1) % 7).Data);
        }

        [Fact]
        public void AGradeEditadaComDoisDiasGuardaOsDois()
        {
            var s = Web.Servico();
            var c = Montar();
            // Next weekday id, with 5906 wrapping round to 5900.
            var amanha = 5900 + (Hoje - 5900 + 1) % 7;
            Assert.True(s.InsertUpdateGradeAula(Grade(c, Hoje)).Sucesso);
            var grade = Grade(c, Hoje, amanha);
            // Setting Id turns the next save into an edit of today's existing row.
            grade.Id = Assert.Single(s.SelectGradeAula(c.Professor.Id, c.Empresa.Id, "").Data).Id;

            // Editing with two days keeps the first day on the existing id and adds a row for the
            // other day, as the two asserts below check.
            Assert.True(s.InsertUpdateGradeAula(grade).Sucesso);

            var grades = s.SelectGradeAula(c.Professor.Id, c.Empresa.Id, "").Data;
            Assert.Equal(new[] { Hoje, amanha }.OrderBy(d => d), grades.Select(g => g.IdDiaSemana).OrderBy(d => d));
            Assert.Equal(Hoje, grades.Single(g => g.Id == grade.Id).IdDiaSemana);
        }

        [Fact]
        public void ATurmaLigadaAGradeEUmaSo()
        {
            var s = Web.Servico();
            var c = Montar();
            // The slot is written directly with Cadastro on weekday 5902, which reads back as
            // Terca, with 10:00 to 11:00.
            var grade = Cadastro.Salvar(new GradeAula { IdDiaSemana = 5902, IdTipoGrade = 8000, IdCliente = c.Escola.Id, HoraInicio = "10:00", HoraTermino = "11:00" });

            var id = Web.Id(s.InsertUpdateGradeAulaTurma(new GradeAulaTurmaDTO { IdGradeAula = grade.Id, IdTurma = c.Turma.Id }));
            // A second link between the same slot and class is refused with txtRegistroDuplicado.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateGradeAulaTurma(new GradeAulaTurmaDTO { IdGradeAula = grade.Id, IdTurma = c.Turma.Id }).Mensagem);

            var lida = Assert.Single(s.SelectGradeAulaTurma(0, c.Empresa.Id, grade.Id).Data);
            // Horario joins the slot's start and end with " - ".
            Assert.Equal(new object[] { id, "Turma A", "Terca", "10:00 - 11:00" }, new object[] { lida.Id, lida.Turma, lida.DiaSemana, lida.Horario });
            // After the toggle the link is still listed, now with Ativo false.
            Assert.True(s.AtivarDesativarGradeAulaTurma(id, 0, c.Empresa.Id).Sucesso);
            Assert.False(Assert.Single(s.SelectGradeAulaTurma(0, c.Empresa.Id, grade.Id).Data).Ativo);
        }
    }
}
