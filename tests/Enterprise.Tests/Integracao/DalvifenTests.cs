/*
 * Registers one user with one school, one student with one class, and one calendar day with one
 * lesson, all keyed by the same random id. It then runs CargasDalvifen once, directly on
 * ServiceIntegracao, and reads each staging table back by that id.
 */
using System;
using System.Linq;
using BririRex.Integracao.Brasabex;
using Enterprise.Tests.Host;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The Dalvifen loads, run on ServiceIntegracao as a scheduler would (no client calls them):
    /// users with their schools, companies, schools, students and the class calendar are copied from
    /// Dalvifen into their staging tables.
    /// </summary>
    [Collection("Servidor")]
    public class DalvifenTests
    {
        /// <summary>
        /// The fixture only ties the class to the shared server collection; nothing is kept from
        /// it.
        /// </summary>
        public DalvifenTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsCargasCopiamUsuariosEscolasECalendarioDoDalvifen()
        {
            // The user id, student id, class id and lesson id all reuse this number, so every
            // table can be queried by it.
            int id = new Random().Next(100000, 999999);
            // The school list nested in the user becomes its own user–school rows, one per school.
            ApisExternas.Teste("URLBaseIntegracaoDalvifen", "usuarios", new { idusuario = id, login = "prof" + id, nome = "Professora " + id, usuarioativo = "S", escolas = new[] { new { idescola = 3, escola = "Unidade Centro", grupoacesso = "professor" } } });
            // The class id is sent as text made from the same number.
            ApisExternas.Teste("URLBaseIntegracaoDalvifen", "alunos", new { idaluno = id, aluno = "Aluno " + id, idescola = 3, turmas = new[] { new { idturma = id.ToString(), turmanome = "Sub-11" } } });
            ApisExternas.Teste("URLBaseIntegracaoDalvifen", "calendario", new { dia = "2026-03-10", dias = new[] { new { idaulamontada = id, turmanome = "Sub-11", horario = "08:00" } } });

            // A single call loads users, schools, students and the calendar.
            new ServiceIntegracao().CargasDalvifen();

            using (var contexto = new SydeRo.Context())
            {
                Assert.Equal("Professora " + id, contexto.DalvifenUsuario.Single(u => u.idusuario == id).nome);
                Assert.Equal("professor", contexto.DalvifenUsuarioEscola.Single(e => e.idusuario == id).grupoacesso);
                Assert.Equal("Aluno " + id, contexto.DalvifenAluno.Single(a => a.idaluno == id).aluno);
                // The nested class list of the student is stored as a separate student–class row.
                Assert.Equal(id, contexto.DalvifenAlunoTurma.Single(t => t.idaluno == id).idturma);
                // The day is kept as text, as it was sent.
                Assert.Equal("2026-03-10", contexto.DalvifenCalendario.Single(c => c.idaulamontada == id).dia);
            }
        }
    }
}
