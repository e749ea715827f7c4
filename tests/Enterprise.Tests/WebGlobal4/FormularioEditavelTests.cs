/*
 * Takes one editable report through its life using the web service's SOAP client. The executor's
 * report, with one question and answer, is inserted, found through the filtered listing and read
 * back as a printed report. It is then answered again with a recipient address added, given an
 * evaluator status, and concluded in bulk. Each read that follows a write checks that the write
 * took effect, and the final state is read straight from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.FormularioEditavel;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The editable reports of ServiceWebGlobal over SOAP: InsertFormualrioEditavel (ProcessoFormularioEditavel: the
    /// report, its questions and answers), SelectRetornoFormularioEditavelCadastro with its filters,
    /// SelectFormularioEditavelPorId (with its addresses), SelectRetornoFormularioEditavelPorId (the printed report),
    /// UpdateRespostaEditavel (the executor's answers and addresses), AlteraStatusRelatorio and UpdateRespostaEditavelMassa
    /// (the evaluator's status), SelectClienteEmail.
    /// </summary>
    [Collection("Servidor")]
    public class FormularioEditavelTests
    {
        public FormularioEditavelTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ORelatorioIncluidoERespondidoEConcluidoPeloAvaliador()
        {
            var empresa = Cadastro.Empresa();
            var executor = Cadastro.Usuario(empresa, "s");
            var avaliador = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Escola", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new WellaNix.Clientes.ClienteEmail { IdCliente = cliente.Id, Email = "diretora@escola.example" });
            // The insert DTO names the form only by Nome, while the listing below filters by the
            // form's Id, so the service must resolve the name to this form.
            var formulario = Cadastro.Salvar(new Formulario { Nome = Cadastro.Unico("Visita "), IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var servico = Web.Servico;
            var novo = new FormularioEditavelDTO { Nome = formulario.Nome, Descricao = "Maio", IdEmpresa = empresa.Id, IdCliente = cliente.Id, IdExecutor = executor.Id, StatusProcesso = 9903,
                ListaQuestionarioEditavel = new List<QuestionarioEditavelDTO> { new QuestionarioEditavelDTO { Nome = "Limpeza", Ordem = 1, ListaRespostaEditavel = new List<RespostaEditavelDTO> { new RespostaEditavelDTO { Resposta = "Boa", Descricao = "Pátio", Ordem = 1 } } } } };

            Assert.Equal("salvo com sucesso", servico.InsertFormualrioEditavel(novo).Mensagem);
            var hoje = DateTime.Today;
            // The period filter is today to today, and with it the report just inserted is listed
            // once; the executor, status and form filters all point at it.
            var linha = Assert.Single(Web.Linhas(servico.SelectRetornoFormularioEditavelCadastro(empresa.Id, avaliador.Id, new[] { executor.Id }, null, new[] { 9903 }, new[] { formulario.Id }, hoje, hoje)));
            // The row carries client and executor names and the status as text, not as ids.
            Assert.Equal(new object[] { "Escola", executor.Nome, "EmConstrucao" }, new[] { linha["Cliente"], linha["Executor"], linha["Status"] });
            // A different status id in the filter gives an empty list, which shows the status
            // filter is applied.
            Assert.Empty(Web.Linhas(servico.SelectRetornoFormularioEditavelCadastro(empresa.Id, avaliador.Id, null, null, new[] { 9900 }, null, hoje, hoje)));
            var id = (int)linha["Id"];
            // The printed report has one row per answer and carries both IdResposta, used to edit
            // the answer, and the client name.
            var resposta = Assert.Single(Web.Dados(servico.SelectRetornoFormularioEditavelPorId(id, true)));
            Assert.Equal(new object[] { "Limpeza", "Boa", "Pátio", "Escola" }, new object[] { resposta.Questionario, resposta.Resposta, resposta.Descricao, resposta.Cliente });
            Assert.Equal("diretora@escola.example", Assert.Single(Web.Dados(servico.SelectClienteEmail(cliente.Id))).Email);

            var lido = Web.Dados(servico.SelectFormularioEditavelPorId(id));
            lido.ListaFormularioEditavelEmail = new List<FormularioEditavelEmailDTO> { new FormularioEditavelEmailDTO { IdFormularioEditavel = id, Email = "diretora@escola.example", Descricao = "Diretora" } };
            // The new answer text contains HTML entities. The read below shows them decoded and
            // the trailing non-breaking space trimmed: "Ótima &amp; limpa&nbsp;" comes back as
            // "Ótima & limpa".
            var alterada = new RespostaEditavelDTO { Id = resposta.IdResposta, Resposta = "Ótima &amp; limpa&nbsp;", Descricao = "Pátio" };
            // The answer is saved together with the report as it was read, which now lists one
            // recipient address. The second read shows that address kept with its description.
            Assert.Equal("salvo com sucesso", servico.UpdateRespostaEditavel(new List<RespostaEditavelDTO> { alterada }, lido, 310, null).Mensagem);
            Assert.Equal("Ótima & limpa", Assert.Single(Web.Dados(servico.SelectRetornoFormularioEditavelPorId(id, true))).Resposta);
            Assert.Equal("Diretora", Assert.Single(Web.Dados(servico.SelectFormularioEditavelPorId(id)).ListaFormularioEditavelEmail).Descricao);

            lido.StatusProcesso = 9901;
            lido.IdAvaliador = avaliador.Id;
            // A status and an evaluator are set on the read report and sent with an empty list.
            // The printed status changes, and the evaluator appears by name on the report.
            Assert.Equal("salvo com sucesso", servico.AlteraStatusRelatorio(lido, new List<string>(), avaliador.Id).Mensagem);
            Assert.Equal(new object[] { "ComRessalvas", avaliador.Nome }, new object[] { Web.Dados(servico.SelectRetornoFormularioEditavelPorId(id, true))[0].Status, Web.Dados(servico.SelectFormularioEditavelPorId(id)).Avaliador });
            // The bulk update gets only the report id and the evaluator. Read from the database,
            // the report then has the asserted status and a filled report date.
            Assert.Equal("salvo com sucesso", servico.UpdateRespostaEditavelMassa(new List<FormularioEditavelMassaDTO> { new FormularioEditavelMassaDTO { IdFormularioEditavel = id } }, avaliador.Id).Mensagem);
            var concluido = Web.Ler<FormularioEditavel>(id);
            Assert.Equal(9900, concluido.StatusProcesso);
            Assert.NotNull(concluido.DataRelatorio);
        }
    }
}
