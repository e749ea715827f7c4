/*
 * Exercises the lesson side of the service, each test on its own company and school. The first
 * test chains its steps: an objective and an exercise type feed an exercise, which goes into an
 * agenda and then into a lesson plan, so later asserts rely on ids returned earlier. The second
 * test makes sure a shared lookup value exists before it saves a student into an agenda, because
 * the read returns that value's name as the class type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// Lessons over SOAP: lesson objectives and exercise types (once per name), exercises saved with
    /// their pictures into an agenda (ProcessoInsertUpdateExercicio), lesson plans (one per class and
    /// day) with their exercises, and the students of an agenda; each read back and toggled.
    /// </summary>
    [Collection("Servidor")]
    public class PlanoAulaTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection.
        /// </summary>
        public PlanoAulaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OExercicioEntraNaAgendaComImagemEOPlanoDeAulaNaTurma()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var categoria = Cadastro.Salvar(new CategoriaTurma { Nome = "Sub-15", IdEmpresa = empresa.Id });
            var turma = Cadastro.Salvar(new Turma { Nome = "Turma C", IdCategoriaTurma = categoria.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id });
            var tipoAgenda = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Treino", IdEmpresa = empresa.Id });
            // The agenda slot the exercise is attached to through IdAgendaSports.
            var agenda = Cadastro.Salvar(new AgendaSports { DataInicio = new DateTime(2026, 6, 2, 8, 0, 0), DataTermino = new DateTime(2026, 6, 2, 9, 0, 0), IdTipoAgendaSports = tipoAgenda.Id, IdCliente = escola.Id });

            var idObjetivo = Web.Id(s.InsertUpdateObjetivoAula(new ObjetivoAulaDTO { Nome = "Passe", IdEmpresa = empresa.Id }));
            // Objectives are unique by name within the company. A second Passe gets
            // txtRegistroDuplicado, and the list still holds the single row.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateObjetivoAula(new ObjetivoAulaDTO { Nome = "Passe", IdEmpresa = empresa.Id }).Mensagem);
            Assert.Equal(idObjetivo, Assert.Single(s.SelectObjetivoAulaPorEmpresa(empresa.Id, 0).Data).Id);
            var idTipo = Web.Id(s.InsertUpdateTipoExercicio(new TipoExercicioDTO { Nome = "Técnico", IdEmpresa = empresa.Id }));
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateTipoExercicio(new TipoExercicioDTO { Nome = "Técnico", IdEmpresa = empresa.Id }).Mensagem);
            Assert.Equal(idTipo, Assert.Single(s.SelectTipoExercicioPorEmpresa(empresa.Id, 0).Data).Id);

            // The exercise goes in with one picture and its agenda id, so a single save yields the
            // exercise, its picture and its agenda link.
            var exercicio = new ExercicioDTO
            {
                Descricao = "Passe em triângulo", IdCategoriaTurma = categoria.Id, IdTipoExercicio = idTipo, IdObjetivoExercicio = idObjetivo, IdEmpresa = empresa.Id, IdAgendaSports = agenda.Id,
                ListaExercicioImagemCadastro = new List<ExercicioImagemDTO> { new ExercicioImagemDTO { GUID = "e1", Imagem = "triangulo.png" } },
            };
            Assert.True(s.InsertUpdateExercicio(exercicio).Sucesso);
            // The search text matches part of the description, accent included.
            var lido = Assert.Single(s.SelectExercicio(0, empresa.Id, "triângulo").Data);
            Assert.Equal(new object[] { "Técnico", "Passe", "Sub-15" }, new object[] { lido.TipoExercicio, lido.ObjetivoExercicio, lido.CategoriaTurma });
            var naAgenda = Assert.Single(s.SelectAgendaExercicioSports(0, empresa.Id, agenda.Id).Data);
            Assert.Equal(new object[] { lido.Id, "Passe em triângulo" }, new object[] { naAgenda.IdExercicio, naAgenda.Exercicio });
            var imagem = Assert.Single(s.SelectExercicioPorId(lido.Id, 0, empresa.Id).Data.ListaExercicioImagem);
            // The stored picture is only required to end with the file name that was sent.
            Assert.EndsWith("triangulo.png", imagem.Imagem);
            // Removing a picture takes both the exercise id and the picture id. Afterwards the
            // exercise's picture list is empty.
            Assert.True(s.DesativarExercicioImagem(lido.Id, imagem.Id, 0, empresa.Id).Sucesso);
            Assert.Empty(s.SelectExercicioPorId(lido.Id, 0, empresa.Id).Data.ListaExercicioImagem);
            Assert.True(s.AtivarDesativarAgendaExercicioSports(naAgenda.Id, 0, empresa.Id).Sucesso);
            Assert.True(s.AtivarDesativarExercicio(lido.Id, 0, empresa.Id).Sucesso);
            // Read by id, the exercise is still returned after the toggle, now with Ativo false.
            Assert.False(s.SelectExercicioPorId(lido.Id, 0, empresa.Id).Data.Ativo);

            var plano = new PlanoAulaDTO { IdTurma = turma.Id, IdObjetivoAula = idObjetivo, DataReferencia = new DateTime(2026, 6, 2), IdCliente = escola.Id, IdEmpresa = empresa.Id };
            var idPlano = Web.Id(s.InsertUpdatePlanoAula(plano));
            // Saving the same class, objective and day again is refused as a duplicate.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdatePlanoAula(plano).Mensagem);
            // The plan's exercise link is written directly, and QtdeExercicios counts these links.
            Cadastro.Salvar(new PlanoAulaExercicio { IdPlanoAula = idPlano, IdExercicio = lido.Id });
            var planoLido = Assert.Single(s.SelectPlanoAula(0, empresa.Id, new[] { escola.Id }, "Turma C").Data);
            Assert.Equal(new object[] { "Passe", 1 }, new object[] { planoLido.ObjetivoAula, planoLido.QtdeExercicios });
            var doPlano = Assert.Single(s.SelectPlanoAulaExercicio(0, empresa.Id, idPlano).Data);
            Assert.Equal("Passe em triângulo", doPlano.Exercicio);
            Assert.True(s.AtivarDesativarPlanoAulaExercicio(doPlano.Id, 0, empresa.Id).Sucesso);
            // With the link turned off the count drops to 0, so only active links are counted.
            Assert.Equal(0, s.SelectPlanoAulaPorId(idPlano, 0, empresa.Id).Data.QtdeExercicios);
            Assert.True(s.AtivarDesativarPlanoAula(idPlano, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectPlanoAulaPorId(idPlano, 0, empresa.Id).Data.Ativo);
        }

        [Fact]
        public void OAlunoDaAgendaVemComOTipoDeAula()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            // Value 10800 is created only when it is missing, so repeated runs against the same
            // database never insert it twice. Its name is what TipoAula shows below.
            using (var contexto = new SydeRo.Context())
                if (contexto.Valores.Find(10800) == null)
                    Cadastro.Salvar(new WellaNix.Global.Valor { Id = 10800, Nome = "Experimental", IdDominio = 10800 });
            var tipoAgenda = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Aula", IdEmpresa = empresa.Id });
            var agenda = Cadastro.Salvar(new AgendaSports { DataInicio = new DateTime(2026, 6, 3, 8, 0, 0), DataTermino = new DateTime(2026, 6, 3, 9, 0, 0), IdTipoAgendaSports = tipoAgenda.Id, IdCliente = escola.Id });
            var aluno = Cadastro.Salvar(new Aluno { Nome = "Théo", IdEmpresa = empresa.Id, IdTipoAluno = 8900 });

            // IdTipoAula points at the value ensured above.
            var id = Web.Id(s.InsertUpdateAgendaAlunoSports(new AgendaAlunoSportsDTO { IdAgendaSports = agenda.Id, IdAluno = aluno.Id, IdTipoAula = 10800 }));
            var lido = Assert.Single(s.SelectAgendaAlunoSports(0, empresa.Id, agenda.Id).Data);
            // IdEmpresa is read back as this company even though the request did not send one.
            Assert.Equal(new object[] { id, "Théo", "Experimental", empresa.Id }, new object[] { lido.Id, lido.Aluno, lido.TipoAula, lido.IdEmpresa });
            Assert.True(s.AtivarDesativarAgendaAlunoSports(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectAgendaAlunoSportsPorId(id, 0, empresa.Id).Data.Ativo);
        }
    }
}
