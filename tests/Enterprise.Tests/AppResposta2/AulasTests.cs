/*
 * Builds a class with one student, a lesson tomorrow from 09:00 to 10:00, a past lesson and a
 * check-in at 08:00 today. The two tests use this setup to read the teacher's app endpoints. The
 * first test adds a roll call for the lesson and checks the lesson, student, check-in and
 * roll-call reads. The second adds evaluations, medical notes, an indicator's help, a methodology
 * and a lesson plan, and checks the performance, graph, help, methodology and plan reads. Image
 * fields are expected as the file prefix followed by the stored file name.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Global;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The teacher's classes in the app: the coming lessons of the teacher's agendas (SelectTurma),
    /// their students (SelectAluno), the teacher's check-ins (SelectCheckFuncionalidade) and a
    /// check-in's roll call (SelectChamada); then a student's performance with the latest values,
    /// medical notes and tabs (SelectPerformanceAlunoApp), the values over time
    /// (SelectGraficoAvaliacaoAlunoApp), an indicator's help (SelectIndicadorPerformanceAjudaApp),
    /// the methodology (SelectMetodologiaApp) and the lesson plans (SelectPlanoAulaApp).
    /// </summary>
    [Collection("Servidor")]
    public class AulasTests
    {
        /// <summary>
        /// This prefix is what the server puts in front of stored image names. The asserts compare
        /// full image URLs against it.
        /// </summary>
        const string Arquivos = "http://127.0.0.1:8080/arquivos/";
        readonly Cena c = new Cena();
        readonly CategoriaTurma categoria;
        readonly Turma turma;
        readonly Aluno aluno;
        readonly CheckFuncionalidade check;
        readonly AgendaSports aula;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own class, student,
        /// lesson and check-in.
        /// </summary>
        public AulasTests(ServidorFixture servidor)
        {
            int e = c.Empresa.Id;
            categoria = Cadastro.Salvar(new CategoriaTurma { Nome = "Sub-12", IdEmpresa = e, DuracaoAula = 60 });
            turma = Cadastro.Salvar(new Turma { Nome = Cadastro.Unico("Turma "), IdEmpresa = e, IdCategoriaTurma = categoria.Id, IdCliente = c.Cliente.Id });
            var tipo = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Aula", Cor = "#fff", IdEmpresa = e, Aula = true });
            // Lessons start tomorrow at 09:00 and last one hour, which gives the "09:00" and
            // "10:00" read back by SelectTurma.
            var amanha = DateTime.Today.AddDays(1).AddHours(9);
            aula = Cadastro.Salvar(new AgendaSports { DataInicio = amanha, DataTermino = amanha.AddHours(1), IdTipoAgendaSports = tipo.Id, IdTurma = turma.Id, IdCliente = c.Cliente.Id, IdUsuario = c.Executor.Id });
            // This lesson starts three days before tomorrow, which is already past. SelectTurma is
            // expected to leave it out.
            Cadastro.Salvar(new AgendaSports { DataInicio = amanha.AddDays(-3), DataTermino = amanha.AddDays(-3), IdTipoAgendaSports = tipo.Id, IdTurma = turma.Id, IdUsuario = c.Executor.Id });
            // The birth date is ten years ago plus one day, so the tenth birthday is tomorrow. The
            // age read back is therefore "9".
            aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), DataNascimento = DateTime.Today.AddYears(-10).AddDays(1).ToString("dd/MM/yyyy"), Foto = "a.jpg", IdTipoAluno = 8900, IdEmpresa = e });
            Cadastro.Salvar(new AlunoTurma { IdAluno = aluno.Id, IdTurma = turma.Id });
            // The check-in is at 08:00 today and no check-out is set, so SelectCheckFuncionalidade
            // returns a null CheckOut.
            check = Cadastro.Salvar(new CheckFuncionalidade { IdEmpresa = e, IdCliente = c.Cliente.Id, IdUsuario = c.Executor.Id, CheckIn = DateTime.Today.AddHours(8), GUID = Guid.NewGuid().ToString() });
        }

        [Fact]
        public void AsAulasDoProfessorSeusAlunosEAChamada()
        {
            // The roll call links the check-in, class and tomorrow's lesson. SelectChamada finds
            // it by the check-in GUID, user and lesson.
            var chamada = Cadastro.Salvar(new Chamada { IdCheckFuncionalidade = check.Id, IdDiretoria = c.Diretoria.Id, IdRegional = c.Regional.Id, IdFilial = c.Filial.Id, IdUsuario = c.Executor.Id, IdTurma = turma.Id, IdAgendaSports = aula.Id, DataEnvio = DateTime.Today.AddHours(10), DataRealizacao = DateTime.Today.AddHours(9), GUID = "c" });
            Cadastro.Salvar(new ChamadaAluno { IdChamada = chamada.Id, IdAluno = aluno.Id, Presente = true, GUID = "ca" });
            string u = "IdEmpresa=" + c.Empresa.Id + "&IdUsuario=" + c.Executor.Id;

            var turmaLida = Assert.Single(App.Lista("SelectTurma?" + u));
            // The lesson fields are compared as strings in a fixed key order. DataAula is the
            // lesson's start date in dd/MM/yyyy.
            Assert.Equal(new[] { turma.Nome, aula.Id.ToString(), c.Executor.Nome, "Sub-12", "09:00", "10:00", aula.DataInicio.ToString("dd/MM/yyyy"), c.Cliente.Id.ToString() },
                new[] { "Nome", "IdAgendaSports", "Professor", "CategoriaTurma", "HoraInicio", "HoraTermino", "DataAula", "IdCliente" }.Select(k => (string)turmaLida[k]));
            var alunoLido = Assert.Single(App.Lista("SelectAluno?" + u));
            Assert.Equal(new[] { aluno.Nome, Arquivos + "a.jpg", "9", turma.Id.ToString() }, new[] { "Nome", "Foto", "Idade", "IdTurma" }.Select(k => (string)alunoLido[k]));
            var checkLido = Assert.Single(App.Lista("SelectCheckFuncionalidade?" + u));
            Assert.Equal(new[] { check.GUID, DateTime.Today.ToString("dd/MM/yyyy") + " 08:00", null }, new[] { "GUID", "CheckIn", "CheckOut" }.Select(k => (string)checkLido[k]));

            var lida = App.Dados("SelectChamada?GUIDCheckFuncionalidade=" + check.GUID + "&IdUsuario=" + c.Executor.Id + "&IdAgendaSports=" + aula.Id);
            Assert.Equal(new[] { chamada.Id.ToString(), check.Id.ToString(), turma.Id.ToString(), DateTime.Today.ToString("dd/MM/yyyy") + " 09:00" }, new[] { "Id", "IdCheckFuncionalidade", "IdTurma", "DataRealizacao" }.Select(k => (string)lida[k]));
            var presenca = Assert.Single(lida["ListaChamadaAluno"]);
            // The student was saved as present, so Presente reads "True" and Ausente "False".
            Assert.Equal(new[] { aluno.Id.ToString(), "True", "False", c.Cliente.Id.ToString() }, new[] { "IdAluno", "Presente", "Ausente", "IdCliente" }.Select(k => (string)presenca[k]));
        }

        [Fact]
        public void APerformanceDoAlunoAAjudaAMetodologiaEOsPlanosDeAula()
        {
            int e = c.Empresa.Id;
            var tab = Cadastro.Salvar(new TipoTabPerformance { Nome = "Físico", Ordem = 1, IdEmpresa = e });
            var velocidade = Cadastro.Salvar(new IndicadorPerformance { Nome = "Velocidade", Sulfixo = "km/h", IdEmpresa = e, IdTipoTabPerformance = tab.Id });
            // Two evaluations are made, ten days ago with 20 and two days ago with 25. The
            // performance shows the latest value and the graph shows both in date order.
            foreach (var (dias, valor) in new[] { (-10, 20m), (-2, 25m) })
            {
                var avaliacao = Cadastro.Salvar(new AvaliacaoPerformance { IdCheckFuncionalidade = check.Id, IdEmpresa = e, IdDiretoria = c.Diretoria.Id, IdRegional = c.Regional.Id, IdFilial = c.Filial.Id, IdUsuario = c.Executor.Id, DataEnvio = DateTime.Today, DataRealizacao = DateTime.Today.AddDays(dias) });
                var avaliado = Cadastro.Salvar(new AvaliacaoPerformanceAluno { IdAvaliacaoPerformance = avaliacao.Id, IdAluno = aluno.Id });
                // Each evaluation links to the student through its own record, and the indicator's
                // value hangs off that record.
                Cadastro.Salvar(new AvaliacaoPerformanceAlunoIndicador { IdAvaliacaoPerformanceAluno = avaliado.Id, IdIndicadorPerformance = velocidade.Id, Valor = valor });
            }
            var doenca = Cadastro.Salvar(new Doenca { Nome = "Rinite", IdEmpresa = e, IdTipoDoenca = 7600 });
            Cadastro.Salvar(new ObservacoesMedicas { Descricao = "Evitar poeira", IdDoenca = doenca.Id, IdAluno = aluno.Id, IdEmpresa = e });
            // The help is attached to the indicator for this class category.
            // SelectIndicadorPerformanceAjudaApp is therefore queried by category and indicator
            // together.
            var indicadorCategoria = Cadastro.Salvar(new IndicadorPerformanceCategoria { IdIndicadorPerformance = velocidade.Id, IdCategoriaTurma = categoria.Id });
            var ajuda = Cadastro.Salvar(new IndicadorPerformanceCategoriaAjuda { IdIndicadorPerformanceCategoria = indicadorCategoria.Id, Ajuda = "Corra 30 m" });
            Cadastro.Salvar(new IndicadorPerformanceCategoriaAjudaImagem { IdIndicadorPerformanceCategoriaAjuda = ajuda.Id, Imagem = "pista.png", GUID = "i" });
            var metodologia = Cadastro.Salvar(new Metodologia { Titulo = "Rondo", Descricao = "Posse", Ordem = 1, IdEmpresa = e });
            Cadastro.Salvar(new MetodologiaImagem { IdMetodologia = metodologia.Id, Imagem = "rondo.png", GUID = "m" });
            var objetivo = Cadastro.Salvar(new ObjetivoAula { Nome = "Passe", IdEmpresa = e });
            var exercicio = Cadastro.Salvar(new Exercicio { Descricao = "Passe curto", IdCategoriaTurma = categoria.Id, IdTipoExercicio = Cadastro.Salvar(new TipoExercicio { Nome = "Técnico", IdEmpresa = e }).Id, IdObjetivoAula = objetivo.Id, IdEmpresa = e });
            Cadastro.Salvar(new ExercicioImagem { IdExercicio = exercicio.Id, Imagem = "passe.png", GUID = "x" });
            // The plan is dated on tomorrow's lesson. It ties the class to the objective that the
            // exercise also points to.
            var plano = Cadastro.Salvar(new PlanoAula { IdTurma = turma.Id, IdObjetivoAula = objetivo.Id, DataReferencia = aula.DataInicio, IdEmpresa = e });
            Cadastro.Salvar(new PlanoAulaExercicio { IdPlanoAula = plano.Id, IdExercicio = exercicio.Id, Ordem = 1 });
            string u = "IdUsuario=" + c.Executor.Id;

            var performance = App.Dados("SelectPerformanceAlunoApp?" + u + "&IdAluno=" + aluno.Id);
            Assert.Equal(new[] { aluno.Nome, Arquivos + "a.jpg", "9" }, new[] { "Nome", "Foto", "Idade" }.Select(k => (string)performance[k]));
            // Only the value from two days ago, 25, is expected. The older 20 is not listed among
            // the latest values.
            Assert.Equal(new[] { "Velocidade 25 km/h" }, performance["ListaPerformanceAlunoIndicador"].Select(i => i["Indicador"] + " " + i["Valor"] + " " + i["Sulfixo"]));
            Assert.Equal(new[] { "Rinite Evitar poeira" }, performance["ListaObservacoesMedicas"].Select(o => o["Doenca"] + " " + o["Descricao"]));
            Assert.Equal(new[] { "Físico" }, performance["ListaTipoTabPerformance"].Select(t => (string)t["Nome"]));
            // The graph numbers evaluations by date, so the older 20 is Ordem 1 and the newer 25
            // is Ordem 2.
            Assert.Equal(new[] { "1 20", "2 25" }, App.Lista("SelectGraficoAvaliacaoAlunoApp?" + u + "&IdAluno=" + aluno.Id).Select(g => g["Ordem"] + " " + (decimal)g["Valor"]));

            var lida = App.Dados("SelectIndicadorPerformanceAjudaApp?" + u + "&IdCategoriaTurma=" + categoria.Id + "&IdIndicadorPerformance=" + velocidade.Id);
            Assert.Equal(new[] { "Velocidade", "Corra 30 m", Arquivos + "pista.png" }, new[] { (string)lida["Indicador"], (string)lida["Ajuda"], (string)lida["ListaIndicadorPerformanceAjudaImagem"][0]["Imagem"] });
            var metodo = Assert.Single(App.Lista("SelectMetodologiaApp?" + u + "&IdEmpresa=" + e));
            Assert.Equal(new[] { "Rondo", "Posse", Arquivos + "rondo.png" }, new[] { (string)metodo["Titulo"], (string)metodo["Descricao"], (string)metodo["ListaMetodologiaImagem"][0]["Imagem"] });

            // The plan is read by company and user. Its single exercise brings the category and
            // exercise type names with it.
            var planoLido = Assert.Single(App.Lista("SelectPlanoAulaApp?IdEmpresa=" + e + "&" + u));
            Assert.Equal(new[] { turma.Nome, "Passe" }, new[] { (string)planoLido["Turma"], (string)planoLido["ObjetivoAula"] });
            var exercicioLido = Assert.Single(planoLido["ListaExercicio"]);
            Assert.Equal(new[] { "Passe curto", "Sub-12", "Técnico", Arquivos + "passe.png" }, new[] { (string)exercicioLido["Descricao"], (string)exercicioLido["CategoriaTurma"], (string)exercicioLido["TipoExercicio"], (string)exercicioLido["ListaExercicioImagem"][0]["Imagem"] });
        }
    }
}
