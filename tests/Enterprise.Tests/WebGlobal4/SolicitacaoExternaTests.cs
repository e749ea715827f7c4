/*
 * Checks the external-request calls through SOAP. The test records two answers to the same
 * schedule task. The first has no user and carries 4 metres plus one questionnaire answer. The
 * second is tied to a user. Only the first is expected in the request listing under status 10101.
 * Setting status 10100 with a justification removes it from that listing. Reading it back then
 * shows Atendido, the justification, the user who set the status, the metres and the answers, and
 * the PDF call returns the same request with its question text.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The external requests of ServiceWebGlobal over SOAP (schedule tasks answered through the public form):
    /// SelectSolicitacaoExterna (pending until a status is given, by status), SelectSolicitacaoExternaPorId and
    /// SelectSolicitacaoExternaPDF (with the answered questions), InsertStatusSolicitacaoExterna.
    /// </summary>
    [Collection("Servidor")]
    public class SolicitacaoExternaTests
    {
        public SolicitacaoExternaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ASolicitacaoPendenteAtendidaComJustificativaVoltaComSuasRespostas()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Torre", IdEmpresa = empresa.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = "Térreo", IdCliente = cliente.Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, QRCode = "Q1", Descricao = "Banheiro" });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "Chamado", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var passo = Cadastro.Salvar(new WellaNix.Formularios.Passo { Nome = "P" });
            var pergunta = Cadastro.Salvar(new WellaNix.Formularios.Questionario { Nome = "O que houve?", IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, Ordem = 1 });
            // This answer has no IdUsuario. It is the one the listing below must return, pending,
            // with its task description and client name.
            var externa = Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = tarefa.Id, IdEmpresa = empresa.Id, QRCode = "Q1", Metragem = 4, IdTipoRealizacao = 9401 });
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefasQuestionario { IdRespostaFacilitiesCronogramaTarefas = externa.Id, IdQuestionario = pergunta.Id, Resposta = "Sem papel" });
            // A second answer for the same task, this time made by the user. The single-row
            // assertions below expect it to stay out of both the listing and the PDF.
            Cadastro.Salvar(new RespostaFacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, IdFacilitiesCronogramaTarefas = tarefa.Id, IdEmpresa = empresa.Id, IdUsuario = usuario.Id, QRCode = "Q1", IdTipoRealizacao = 9401 });
            var servico = Web.Servico;
            var hoje = DateTime.Today;

            // The status list acts as a filter. 10101 is expected to match the request that has no
            // status yet.
            var pendente = Assert.Single(Web.Linhas(servico.SelectSolicitacaoExterna(empresa.Id, usuario.Id, new[] { 10101 }, hoje, hoje)));
            Assert.Equal(new object[] { externa.Id, "Banheiro", "Torre" }, new[] { pendente["Id"], pendente["Tarefa"], pendente["Cliente"] });
            // The status is saved with the acting user. That user's name is what
            // SelectSolicitacaoExternaPorId later reports as Usuario.
            Assert.Equal("salvo com sucesso", servico.InsertStatusSolicitacaoExterna(new SolicitacaoExternaDTO { IdRespostaFacilitiesCronogramaTarefas = externa.Id, IdUsuario = usuario.Id, IdStatus = 10100, Justificativa = "Reposto" }).Mensagem);
            // Once status 10100 is set, the same 10101 filter no longer matches the request.
            Assert.Empty(Web.Linhas(servico.SelectSolicitacaoExterna(empresa.Id, usuario.Id, new[] { 10101 }, hoje, hoje)));

            var lida = Web.Dados(servico.SelectSolicitacaoExternaPorId(externa.Id));
            Assert.Equal(new object[] { "Atendido", "Reposto", usuario.Nome, 4m }, new object[] { lida.Status, lida.Justificativa, lida.Usuario, lida.Metragem });
            Assert.Equal("Sem papel", Assert.Single(lida.ListaResposta).Resposta);
            // A null status filter places no status limit. Only the external request is still
            // expected, now carrying the question text ("O que houve?") next to its answer.
            var pdf = Assert.Single(Web.Dados(servico.SelectSolicitacaoExternaPDF(empresa.Id, usuario.Id, null, hoje, hoje)));
            Assert.Equal("O que houve?", Assert.Single(pdf.ListaResposta).Questionario);
        }
    }
}
