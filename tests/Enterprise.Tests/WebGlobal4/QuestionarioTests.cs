/*
 * Reads a form, its questions, criteria and question hierarchy through the shared SOAP service, as
 * the user sees them through the user's role. All rows are saved directly through Cadastro. The
 * user must hold a role linked to the form before any read, because SelectFormulario filters by
 * that link. A second, unlinked form and questions saved out of order test the filtering and the
 * ordering.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The forms of ServiceWebGlobal over SOAP: SelectFormulario (those of the user's company that the user's role
    /// holds), SelectQuestionarioPorFormulario (questions in order with their criteria),
    /// SelectQuestionarioHierarquiaPorFormulario/PorQuestionario and SelectQuestionarioPorId; and
    /// SelectTipoUsuarioAfastamentoPorEmpresa.
    /// </summary>
    [Collection("Servidor")]
    public class QuestionarioTests
    {
        public QuestionarioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OFormularioDoCargoTrazSuasPerguntasCriteriosEHierarquia()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = System.DateTime.Today });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Visita", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            // This form has no role link, so SelectFormulario returns only "Visita".
            Cadastro.Salvar(new Formulario { Nome = "Outro cargo", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            Cadastro.Salvar(new FormularioCargo { IdFormulario = formulario.Id, IdCargo = cargo.Id });
            var passo = Cadastro.Salvar(new Passo { Nome = "Loja" });
            // The question with Ordem 2 is saved first, so the list order below comes from Ordem
            // and not from the order of insertion.
            var segunda = Cadastro.Salvar(new Questionario { Nome = "Qual falta?", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, Ordem = 2 });
            var primeira = Cadastro.Salvar(new Questionario { Nome = "Tem ruptura?", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 502, Ordem = 1 });
            var sim = Cadastro.Salvar(new Criterio { Nome = "Sim", IdEmpresa = empresa.Id });
            // The same value from Web.Valor serves as IdTipoCriterio for both the criterion link
            // and the hierarchy row.
            var tipo = Web.Valor();
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = primeira.Id, IdCriterio = sim.Id, IdTipoCriterio = tipo });
            // The hierarchy row ties the first question and criterion Sim to the second question;
            // it is found by form and by the first question, but not by the second.
            Cadastro.Salvar(new QuestionarioHierarquia { IdQuestionarioPrincipal = primeira.Id, IdCriterio = sim.Id, IdTipoCriterio = tipo, IdQuestionario = segunda.Id });
            var afastamento = Cadastro.Salvar(new WellaNix.Usuarios.TipoUsuarioAfastamento { Nome = "Férias", IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            var lido = Assert.Single(Web.Dados(servico.SelectFormulario(usuario.Id)));
            Assert.Equal(new object[] { "Visita", cargo.Id }, new object[] { lido.Nome, lido.IdCargo });
            var perguntas = Web.Dados(servico.SelectQuestionarioPorFormulario(usuario.Id, formulario.Id));
            Assert.Equal(new[] { "Tem ruptura?", "Qual falta?" }, perguntas.Select(p => p.Nome));
            // The first question carries its step name and its single criterion "Sim" by name.
            Assert.Equal(new object[] { "Loja", "Sim" }, new object[] { perguntas[0].Passo, Assert.Single(perguntas[0].ListaQuestionarioCriterio).Criterio });
            // A question without criteria returns an empty list, not null.
            Assert.Empty(perguntas[1].ListaQuestionarioCriterio);
            Assert.Equal(segunda.Id, Assert.Single(Web.Dados(servico.SelectQuestionarioHierarquiaPorFormulario(usuario.Id, formulario.Id))).IdQuestionario);
            Assert.Equal(sim.Id, Assert.Single(Web.Dados(servico.SelectQuestionarioHierarquiaPorQuestionario(usuario.Id, primeira.Id))).IdCriterio);
            Assert.Empty(Web.Dados(servico.SelectQuestionarioHierarquiaPorQuestionario(usuario.Id, segunda.Id)));
            Assert.Equal("Qual falta?", Web.Dados(servico.SelectQuestionarioPorId(segunda.Id)).Nome);
            // The leave type list returns only the type saved for this company.
            Assert.Equal(afastamento.Id, Assert.Single(Web.Dados(servico.SelectTipoUsuarioAfastamentoPorEmpresa(empresa.Id))).Id);
        }
    }
}
