/*
 * Tests that reading a student's pending TacticUp tests first refreshes their status from the
 * service set up as URLBaseTacticUp. The test registers a reply that lists one code as concluded
 * and one as pending, and saves both tests as pending for a new student. It then asks for the
 * pending list and checks both the returned list and the stored status.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;
using Status = ZenraVel.Enums.EnumTipoStatusTesteTacticUp;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// A student's TacticUp tests in the app (ServiceAppSports.SelectTesteTacticUpPorIdTipoStatus
    /// over JSON): each pending test's status is asked of TacticUp first, and the ones TacticUp reports
    /// concluded are kept as done and leave the pending list.
    /// </summary>
    [Collection("Servidor")]
    public class TacticUpTests
    {
        public TacticUpTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OTesteConcluidoNoTacticUpSaiDosPendentes()
        {
            var empresa = Cadastro.Empresa();
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), Login = Cadastro.Unico("aluno"), Senha = "s", IdEmpresa = empresa.Id, IdTipoAluno = (int)EnumTipoAluno.Mensalista });
            // Each code is unique, so the registered reply matches only this test's rows.
            string feito = Cadastro.Unico("TU"), aberto = Cadastro.Unico("TU");
            ApisExternas.Teste("URLBaseTacticUp", "testes", new[] { new { test_code = feito, test_status = "concluded" }, new { test_code = aberto, test_status = "pending" } });
            var concluido = Cadastro.Salvar(new TesteTacticUp { Codigo = feito, IdAluno = aluno.Id, IdTipoStatusTesteTacticUp = (int)Status.Pendente });
            var pendente = Cadastro.Salvar(new TesteTacticUp { Codigo = aberto, IdAluno = aluno.Id, IdTipoStatusTesteTacticUp = (int)Status.Pendente });

            var resposta = ApisExternas.App("ServiceAppSports.svc/SelectTesteTacticUpPorIdTipoStatus?IdAluno=" + aluno.Id + "&IdTipoStatus=" + (int)Status.Pendente);

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // Assert.Single fails unless the list holds exactly one entry, and that entry must be
            // the test TacticUp still reports pending.
            Assert.Equal(pendente.Id, (int)Assert.Single(resposta["Data"]["Lista"])["Id"]);
            // The concluded test is also rewritten in the database as Realizado, not just left out
            // of the response.
            using (var contexto = new SydeRo.Context())
                Assert.Equal((int)Status.Realizado, contexto.TesteTacticUp.Find(concluido.Id).IdTipoStatusTesteTacticUp);
        }
    }
}
