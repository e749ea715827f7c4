/*
 * Exercises the coaching forms and their questions over SOAP. The first test follows a form from
 * inclusion with one role, through reading it by type and for editing, then alters it to swap the
 * role and deactivates it so it moves to the inactive list. The second test includes a question in
 * a step, attaches a criterion directly in the database and reads the step tree back, then alters
 * and deactivates the question. Replies are unwrapped with Web.Dados, or with Web.Linhas for
 * table-shaped ones, whose rows are read by column name.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Formularios;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The coaching forms of ServiceWebGlobal over SOAP: InsertFormularioCadastro (the form and its roles),
    /// SelectCadastroFormularioCoaching, SelectFormularioPorIdTipo, SelectFormularioUpdate and SelectFormularioPorId,
    /// AlterarFormulario (the roles replaced) and AtivarDesativarFormulario; their questions: InsertQuestionarioCadastro,
    /// SelectCadastroQuestionario (by step, with criteria), AlterarQuestionario and AtivarDesativarQuestionario; the
    /// kinds: SelectTipoQuestionario and SelectComboTipoRelatoriosCoaching.
    /// </summary>
    [Collection("Servidor")]
    public class FormularioTests
    {
        public FormularioTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OFormularioIncluidoComCargosEAlteradoTrocaOsCargosEDesativadoMudaDeLista()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Promotor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            var supervisor = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Supervisor", IdTipoCargo = 300, IdEmpresa = empresa.Id });
            var nome = Cadastro.Unico("Coaching ");
            // One DTO serves both inclusion and alteration; its Id is filled from the list row
            // below.
            var formulario = new FormularioCadastroDTO { Nome = nome, Descricao = "Visita", IdEmpresa = empresa.Id, IdTipoFormulario = 401, IdCargo = new[] { promotor.Id } };
            var servico = Web.Servico;

            Assert.Equal("Formulário salvo com sucesso", servico.InsertFormularioCadastro(formulario).Mensagem);
            // The list asked with true and the Coaching text finds the single form of this
            // company, and its type 401 is shown as Coaching.
            var linha = Assert.Single(Web.Linhas(servico.SelectCadastroFormularioCoaching(empresa.Id, true, 901, "Coaching")));
            formulario.Id = (int)linha["Id"];
            Assert.Equal("Coaching", linha["TipoFormulario"]);
            Assert.Equal(formulario.Id, Assert.Single(Web.Dados(servico.SelectFormularioPorIdTipo(empresa.Id, 401))).Id);
            Assert.Equal(new[] { promotor.Id }, Web.Dados(servico.SelectFormularioUpdate(formulario.Id)).IdCargo);

            formulario.Descricao = "Visita guiada";
            // The promotor role is replaced by the supervisor role; the read below holds only the
            // supervisor, so the stored roles are swapped and not added to.
            formulario.IdCargo = new[] { supervisor.Id };
            Assert.True(servico.AlterarFormulario(formulario).Sucesso);
            var lido = Web.Dados(servico.SelectFormularioPorId(new QualeMex.Formularios.FormularioCadastroDTO { Id = formulario.Id }));
            Assert.Equal("Visita guiada", lido.Descricao);
            Assert.Equal(new[] { supervisor.Id }, lido.IdCargo);

            Assert.True(servico.AtivarDesativarFormulario(formulario.Id).Sucesso);
            // Once inactive, the form leaves the by-type list and is found instead by the cadastro
            // list asked with false.
            Assert.Empty(Web.Dados(servico.SelectFormularioPorIdTipo(empresa.Id, 401)));
            Assert.Single(Web.Linhas(servico.SelectCadastroFormularioCoaching(empresa.Id, false, 901, null)));
            // The report type combo returns the ids 400, 401 and 402, in that order.
            Assert.Equal(new[] { 400, 401, 402 }, Web.Dados(servico.SelectComboTipoRelatoriosCoaching()).Select(t => t.Id));
        }

        [Fact]
        public void AsPerguntasDoFormularioVoltamPorPassoComSeusCriterios()
        {
            var empresa = Cadastro.Empresa();
            var formulario = Cadastro.Salvar(new Formulario { Nome = "F", IdEmpresa = empresa.Id, IdTipoFormulario = 401 });
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            var nome = Cadastro.Unico("Pergunta ");
            var servico = Web.Servico;

            Assert.Equal("Questionário salvo com sucesso", servico.InsertQuestionarioCadastro(new QuestionarioCadastroDTO { Nome = nome, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 502, Ordem = 1 }).Mensagem);
            // The new question's id can only be reached through the step tree, via its single step
            // and that step's single question.
            var pergunta = Web.Ler<Questionario>(Web.Dados(servico.SelectCadastroQuestionario(true, formulario.Id)).Single().ListaQuestionario.Single().Id);
            var criterio = Cadastro.Salvar(new Criterio { Nome = "Sim", IdEmpresa = empresa.Id });
            // The criterion link is written straight to the database, so the next read shows that
            // SelectCadastroQuestionario nests criteria under each question.
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = pergunta.Id, IdCriterio = criterio.Id, IdTipoCriterio = Web.Valor() });

            var passos = Web.Dados(servico.SelectCadastroQuestionario(true, formulario.Id));
            Assert.Equal(passo.Nome, Assert.Single(passos).Passo);
            var questao = Assert.Single(passos[0].ListaQuestionario);
            Assert.Equal(nome, questao.Nome);
            Assert.Equal(criterio.Id, Assert.Single(questao.ListaCriterio).Id);

            Assert.True(servico.AlterarQuestionario(new QuestionarioCadastroDTO { Id = pergunta.Id, Nome = nome + " 2", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, Ordem = 2, Obrigatorio = true }).Sucesso);
            Assert.Equal(nome + " 2", Web.Ler<Questionario>(pergunta.Id).Nome);
            Assert.True(servico.AtivarDesativarQuestionario(pergunta.Id).Sucesso);
            // With its only question inactive, the form's step no longer comes back at all.
            Assert.Empty(Web.Dados(servico.SelectCadastroQuestionario(true, formulario.Id)));
            // Type 504 is listed with the name Foto.
            Assert.Contains(Web.Dados(servico.SelectTipoQuestionario()), t => t.Id == 504 && t.Nome == "Foto");
        }
    }
}
