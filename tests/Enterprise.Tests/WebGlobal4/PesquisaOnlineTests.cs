/*
 * Runs one online survey from web insertion through review to mass approval against the shared
 * SOAP service. The form, question, client and contact are saved through Cadastro. The evaluation
 * is then inserted by the service, and its returned id drives the filtered searches, the update
 * and the approval. Between insert and search, a status row is saved directly, so the status
 * filters depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The online surveys of ServiceWebGlobal over SOAP: InsertAvaliacao (ProcessoAvaliacaoWeb: the evaluation, its
    /// client and answers), SelectPesquisaOnline with its filters, SelectAvaliacaoPesquisaOnline and its PDF rows,
    /// UpdateAvaliacao (ProcessoAvaliacaoWebAtualizar: answer, status, contacts and notes) and
    /// UpdatePesquisaOnlineAprovacaoMassa.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisaOnlineTests
    {
        public PesquisaOnlineTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void APesquisaIncluidaPelaWebEAvaliadaEAprovada()
        {
            var empresa = Cadastro.Empresa();
            var executor = Cadastro.Usuario(empresa, "s");
            var avaliador = Cadastro.Usuario(empresa, "s");
            var escola = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Escola", IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new WellaNix.Formularios.Formulario { Nome = "NPS", IdEmpresa = empresa.Id, IdTipoFormulario = 400 });
            var pergunta = Cadastro.Salvar(new WellaNix.Formularios.Questionario { Nome = "Nota?", IdFormulario = formulario.Id, IdPasso = Cadastro.Salvar(new WellaNix.Formularios.Passo { Nome = "P" }).Id, IdTipoQuestionario = 501, Ordem = 1 });
            var contato = Cadastro.Salvar(new WellaNix.Global.ContatoIS { IdCliente = escola.Id, Nome = "Ana", Email = "ana@escola.example" });
            var servico = Web.Servico;
            // Dates are sent as day-first strings; the searches below use 7 June 2021 as both
            // bounds and find the evaluation.
            var nova = new AvaliacaoWebDTO { IdEmpresa = empresa.Id, IdExecutor = executor.Id, IdAvaliado = executor.Id, DataEnvio = "07/06/2021 10:00", DataRealizacao = "07/06/2021 09:00", ListaAvaliacaoQuestionario = new List<AvaliacaoQuestionarioDTO>(),
                ListaAvaliacaoCliente = new List<AvaliacaoClienteDTO> { new AvaliacaoClienteDTO { IdCliente = escola.Id, CheckIn = "07/06/2021 09:00", CheckOut = "07/06/2021 09:30",
                    ListaAvaliacaoClienteQuestionario = new List<AvaliacaoClienteQuestionarioDTO> { new AvaliacaoClienteQuestionarioDTO { IdQuestionario = pergunta.Id, Resposta = "8" } } } } };

            var incluida = servico.InsertAvaliacao(nova);

            Assert.True(incluida.Sucesso, incluida.Mensagem);
            var id = Convert.ToInt32(incluida.Data);
            // This status row gives the evaluation status 4, so the search filtered on 4 finds it
            // and the one filtered on 1 does not yet.
            Cadastro.Salvar(new AvaliacaoStatus { IdAvaliacao = id, IdTipoStatusAvaliacao = 4 });
            var dia = new DateTime(2021, 6, 7);
            // The arguments filter by executors, clients, statuses, forms, the date range and the
            // evaluation id as text.
            var linha = Assert.Single(Web.Linhas(servico.SelectPesquisaOnline(empresa.Id, avaliador.Id, new[] { executor.Id }, new[] { escola.Id }, new[] { 4 }, new[] { formulario.Id }, dia, dia, id.ToString())));
            Assert.Equal(new object[] { "Escola", "NPS", executor.Nome }, new[] { linha["Cliente"], linha["Formulario"], linha["Executor"] });
            Assert.Empty(Web.Linhas(servico.SelectPesquisaOnline(empresa.Id, avaliador.Id, null, null, new[] { 1 }, null, dia, dia, null)));
            var resposta = Assert.Single(Web.Dados(servico.SelectAvaliacaoPesquisaOnline(id)));
            Assert.Equal(new object[] { "Escola", executor.Nome }, new object[] { resposta.Cliente, resposta.Executor });

            var atualizada = new AvaliacaoWebDTO { Id = id, IdExecutor = executor.Id, AvaliacaoStatus = new AvaliacaoStatusDTO { IdAvaliador = avaliador.Id, IdTipoStatusAvaliacao = 2 },
                ListaAvaliacaoCliente = new List<AvaliacaoClienteDTO>(), ListaAvaliacaoStatusEmail = new List<AvaliacaoStatusEmailDTO> { new AvaliacaoStatusEmailDTO { IdContato = contato.Id } },
                ListaAvaliacaoStatusQuestionario = new List<AvaliacaoStatusQuestionarioDTO> { new AvaliacaoStatusQuestionarioDTO { IdQuestionario = pergunta.Id, Observacao = "Rever" } } };
            // The update sets status type 2 with the reviewer, one contact to email and a note on
            // the question.
            Assert.Equal("Salvo com sucesso!", servico.UpdateAvaliacao(atualizada).Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                // Single passes on both queries, so the update leaves one email row and rewrites
                // the existing status row with the reviewer instead of adding a second one.
                Assert.Equal(contato.Id, contexto.AvaliacaoStatusEmail.Single(e => e.IdAvaliacao == id).IdContato);
                Assert.Equal(avaliador.Id, contexto.AvaliacaoStatus.Single(s => s.IdAvaliacao == id).IdAvaliador);
            }
            Assert.Single(Web.Dados(servico.SelectAvaliacaoPesquisaOnlinePDF(id)));

            // The success message of mass approval is in lower case, unlike the other calls.
            Assert.Equal("salvo com sucesso", servico.UpdatePesquisaOnlineAprovacaoMassa(new List<AvaliacaoAprovacaoMassaDTO> { new AvaliacaoAprovacaoMassaDTO { IdAvaliacao = id } }, avaliador.Id).Mensagem);
            // After mass approval the evaluation appears under the status-1 filter that was empty
            // before, with the reviewer's name in the "Avaliador" column.
            Assert.Equal(avaliador.Nome, Assert.Single(Web.Linhas(servico.SelectPesquisaOnline(empresa.Id, avaliador.Id, null, null, new[] { 1 }, null, dia, dia, null)))["Avaliador"]);
        }
    }
}
