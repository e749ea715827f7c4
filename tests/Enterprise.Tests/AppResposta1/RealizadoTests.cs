/*
 * Gives one user a form with two questionnaires and a second form with none. The user answers one
 * questionnaire twice today, inside its periodicity window, and the other once forty days ago. The
 * test then checks the per-day flags, the weekly count and the period listing. Each read is
 * filtered only by the user's id.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// What the user already answered: forms and questionnaires done today, this week's count per
    /// form and client, and the answers within a questionnaire's periodicity (EstruturaBusiness,
    /// FormularioBusiness and their procedures). Answers of other days don't count as today's.
    /// </summary>
    [Collection("Servidor")]
    public class RealizadoTests
    {
        /// <summary>
        /// xUnit injects the shared server fixture. The constructor does nothing with it.
        /// </summary>
        public RealizadoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ContaOQueOUsuarioRespondeuHojeNaSemanaENoPeriodo()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var formulario = App.FormularioDoCargo(cargo, "Visita");
            var pendente = App.FormularioDoCargo(cargo, "Pendente");
            var feito = App.Questionario(formulario, "Feito", 1);
            var antigo = App.Questionario(formulario, "Antigo", 2);
            var cliente = App.ClienteDaCarteira(usuario, "Mercado Sol");
            // The criterion and its link give the period listing an IdCriterio and IdTipoCriterio
            // to return.
            var criterio = Cadastro.Salvar(new Criterio { Nome = "Sim", IdEmpresa = cargo.IdEmpresa });
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = feito.Id, IdCriterio = criterio.Id, IdTipoCriterio = 3102 });
            // The periodicity window runs from yesterday to tomorrow, so today's answers fall
            // within it.
            Cadastro.Salvar(new QuestionarioPeriodicidade { IdQuestionario = feito.Id, DataInicio = DateTime.Today.AddDays(-1), DataTermino = DateTime.Today.AddDays(1), IdTipoFrequencia = 5800 });
            App.Resposta(usuario, feito, cliente, criterio.Id, DateTime.Now);
            App.Resposta(usuario, feito, cliente, criterio.Id, DateTime.Now);
            // Answered forty days ago, this questionnaire counts neither as done today nor in this
            // week.
            App.Resposta(usuario, antigo, cliente, null, DateTime.Today.AddDays(-40));
            var id = "?IdUsuario=" + usuario.Id;

            var formularios = App.Lista("SelectFormularioRealizadoDia" + id);
            Assert.True((bool)formularios.Single(f => (int)f["IdFormulario"] == formulario.Id)["RealizadoDia"]);
            // No answer was saved for this form, so RealizadoDia is expected to be false.
            Assert.False((bool)formularios.Single(f => (int)f["IdFormulario"] == pendente.Id)["RealizadoDia"]);

            var questionarios = App.Lista("SelectQuestionarioRealizadoDia" + id);
            Assert.Equal(new[] { true, false }, new[] { feito, antigo }.Select(q => (bool)questionarios.Single(r => (int)r["IdQuestionario"] == q.Id)["RealizadoDia"]));

            var semana = (JObject)Assert.Single(App.Lista("SelectClienteRealizadoSemana" + id));
            // The two same-day answers to one questionnaire for one client add up to Qtde 2. The
            // old answer does not add to it.
            Assert.Equal(2, (int)semana["Qtde"]);
            Assert.Equal(401, (int)semana["IdTipoFormulario"]);
            Assert.Equal(formulario.Id, (int)semana["IdFormulario"]);
            Assert.Equal(cliente.Id, (int)semana["IdCliente"]);

            // Only the questionnaire that has a periodicity and an answer inside it appears, so
            // exactly one row is expected.
            var periodo = (JObject)Assert.Single(App.Lista("SelectQuestionarioRealizadoPeriodo" + id));
            Assert.Equal(feito.Id, (int)periodo["IdQuestionario"]);
            Assert.Equal(cliente.Id, (int)periodo["IdCliente"]);
            Assert.Equal(criterio.Id, (int)periodo["IdCriterio"]);
            Assert.Equal(3102, (int)periodo["IdTipoCriterio"]);
            Assert.Equal(5800, (int)periodo["Tipo"]);
        }
    }
}
