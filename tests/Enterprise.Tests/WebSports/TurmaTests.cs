/*
 * Checks the class (turma) and class-category web service end to end against the shared server.
 * Each test creates its own company and school. It writes categories and classes through the SOAP
 * client and reads them back through several select methods. Rows the service has no insert for,
 * such as courts, students, enrolments and in the second test the category itself, are saved
 * straight to the database with Cadastro.Salvar.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Clientes;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// Classes and their categories over SOAP: a category and a class are saved once per name, the
    /// class list (SelectTurma) shows its school, category, court and enrolled students, and a class
    /// of a school without courts is found by that school.
    /// </summary>
    [Collection("Servidor")]
    public class TurmaTests
    {
        /// <summary>
        /// xUnit hands in the ServidorFixture shared by the "Servidor" collection, so the server is
        /// up before any test runs; the constructor keeps nothing from it.
        /// </summary>
        public TurmaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ATurmaVemComEscolaCategoriaQuadraEAlunos()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var tipo = Cadastro.Salvar(new TipoQuadra { Nome = "Society", IdEmpresa = empresa.Id });
            var quadra = Cadastro.Salvar(new Quadra { Nome = "Quadra 1", IdTipoQuadra = tipo.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id });

            // Web.Id fails the test unless the insert succeeded, and yields the new category's id.
            var idCategoria = Web.Id(s.InsertUpdateCategoriaTurma(new CategoriaTurmaDTO { Nome = "Sub-11", DuracaoAula = 50, IdEmpresa = empresa.Id }));
            // The same name sent again without an Id is refused with the message key instead of
            // creating a second row.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateCategoriaTurma(new CategoriaTurmaDTO { Nome = "Sub-11", DuracaoAula = 50, IdEmpresa = empresa.Id }).Mensagem);
            // With the Id set, the same name is an update and not a duplicate, which moves the
            // lesson length from 50 to 60.
            Assert.True(s.InsertUpdateCategoriaTurma(new CategoriaTurmaDTO { Id = idCategoria, Nome = "Sub-11", DuracaoAula = 60, IdEmpresa = empresa.Id }).Sucesso);
            // Assert.Single proves the refused insert left no second category, and 60 proves the
            // update was stored.
            Assert.Equal(60, Assert.Single(s.SelectCategoriaTurmaPorEmpresa(empresa.Id, 0).Data).DuracaoAula);
            Assert.Equal("Sub-11", s.SelectCategoriaTurmaPorId(idCategoria, 0, empresa.Id).Data.Nome);

            var turma = new CadastroTurmaDTO { Nome = "Turma A", IdQuadra = quadra.Id, IdCategoriaTurma = idCategoria, IdCliente = escola.Id, IdEmpresa = empresa.Id };
            var id = Web.Id(s.InsertUpdateTurma(turma));
            // The DTO still has no Id here, so resending it is refused like the duplicate
            // category.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateTurma(turma).Mensagem);
            // Setting the Id turns the next call into an update, and the rename lets the later
            // "Azul" filter find the class.
            turma.Id = id;
            turma.Nome = "Turma Azul";
            Assert.True(s.InsertUpdateTurma(turma).Sucesso);
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = empresa.Id, IdTipoAluno = 8900 });
            // This single enrolment is what SelectTurma counts as QtdeVagasPreenchidas = 1.
            Cadastro.Salvar(new AlunoTurma { IdAluno = aluno.Id, IdTurma = id });

            var lida = Assert.Single(s.SelectTurma(0, empresa.Id, "Azul", new[] { escola.Id }).Data);
            // The school, category and court come back by name, and the lesson length of 60 is the
            // category's value after its update.
            Assert.Equal(new object[] { id, "Turma Azul", escola.Nome, "Sub-11", "Quadra 1", 60, 1 },
                new object[] { lida.Id, lida.Nome, lida.Escola, lida.Categoria, lida.Quadra, lida.DuracaoAula, lida.QtdeVagasPreenchidas });
            // Filtering on a school id far above this one's returns nothing, so the school list
            // really narrows the result.
            Assert.Empty(s.SelectTurma(0, empresa.Id, "Azul", new[] { escola.Id + 1000000 }).Data);
            Assert.Equal(escola.Nome, s.SelectTurmaPorId(id, 0, empresa.Id).Data.Escola);
            var cadastro = s.SelectCadastroTurmaPorId(id, 0, empresa.Id).Data;
            Assert.Equal("Quadra 1", cadastro.Quadra.Nome);
            Assert.Equal("Sub-11", cadastro.CategoriaTurma.Nome);
            Assert.Equal(idCategoria, Assert.Single(s.SelectCategoriaTurmaPorTurma(empresa.Id, 0, id).Data).Id);
            Assert.Equal(id, Assert.Single(s.SelectTurmaPorClienteEmpresa(empresa.Id, 0, escola.Id).Data).Id);

            // After this call the class reads back as inactive, and the per-company list drops it
            // while SelectTurmaPorId still finds it.
            Assert.True(s.AtivarDesativarTurma(id, 0, empresa.Id).Sucesso);
            Assert.False(s.SelectTurmaPorId(id, 0, empresa.Id).Data.Ativo);
            Assert.Empty(s.SelectTurmaPorEmpresa(empresa.Id, 0).Data);
        }

        [Fact]
        public void ATurmaDeEscolaSemQuadraEAchadaPelaEscola()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);

            var categoria = Cadastro.Salvar(new CategoriaTurma { Nome = "Sub-9", IdEmpresa = empresa.Id });

            // No IdQuadra is sent, so the class has no court.
            var id = Web.Id(s.InsertUpdateTurma(new CadastroTurmaDTO { Nome = "Turma B", IdCategoriaTurma = categoria.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id }));

            Assert.Equal(id, Assert.Single(s.SelectTurmaPorClienteEmpresa(empresa.Id, 0, escola.Id).Data).Id);
            // An empty name filter does not hide the class, and the school name is still filled in
            // without a court.
            Assert.Equal(escola.Nome, Assert.Single(s.SelectTurma(0, empresa.Id, "", new[] { escola.Id }).Data).Escola);
        }
    }
}
