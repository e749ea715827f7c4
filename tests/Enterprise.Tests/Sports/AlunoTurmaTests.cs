/*
 * Tests that enrolling the same student in the same class twice keeps a single active enrollment.
 * Both SOAP calls report success, and the difference shows in Data: the new id on the first call
 * and null on the duplicate. SportsCadastro holds the student builder that this folder's tests
 * share.
 */
using System.Linq;
using BririRex.Web.Sports;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.Sports
{
    /// <summary>
    /// A student enrolled in a class: ServiceWebSports.InsertAlunoTurma over SOAP saves the
    /// enrollment once; the same active enrollment again is reported as duplicate and not saved.
    /// </summary>
    [Collection("Servidor")]
    public class AlunoTurmaTests
    {
        public AlunoTurmaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AMatriculaNaTurmaESalvaUmaVezSo()
        {
            var empresa = Cadastro.Empresa();
            var aluno = SportsCadastro.Aluno(empresa);
            var turma = Cadastro.Salvar(new Turma { Nome = Cadastro.Unico("Turma "), IdEmpresa = empresa.Id });
            var servico = Soap.Canal<IServiceWebSports>("ServiceWebSports.svc");

            var primeira = servico.InsertAlunoTurma(new AlunoTurmaDTO { IdAluno = aluno.Id, IdTurma = turma.Id });
            // Same student and class, and Sucesso is expected here too, so the duplicate shows
            // only in Data and in the row count.
            var segunda = servico.InsertAlunoTurma(new AlunoTurmaDTO { IdAluno = aluno.Id, IdTurma = turma.Id });

            Assert.True(primeira.Sucesso, primeira.Mensagem);
            Assert.True(segunda.Sucesso, segunda.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                // The class is new, so any enrollment for it comes from these two calls; Single
                // fails if the duplicate was saved.
                var salva = Assert.Single(contexto.AlunoTurmas.Where(a => a.IdTurma == turma.Id).ToList());
                Assert.Equal(aluno.Id, salva.IdAluno);
                Assert.True(salva.Ativo);
                // Data holds the new id as an object, so it is converted before being compared
                // with the row's id.
                Assert.Equal(salva.Id, System.Convert.ToInt32(primeira.Data));
            }
            Assert.Null(segunda.Data);
        }
    }

    /// <summary>Sports rows the tests of this folder share.</summary>
    static class SportsCadastro
    {
        /// <summary>
        /// Saves a monthly student of the company; cpf stays null unless one is given.
        /// </summary>
        public static Aluno Aluno(WellaNix.Global.Empresa empresa, string cpf = null)
        {
            return Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), CPF = cpf, IdEmpresa = empresa.Id, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
        }
    }
}
