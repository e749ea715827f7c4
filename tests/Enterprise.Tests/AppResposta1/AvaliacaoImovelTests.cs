/*
 * Runs one long scenario for property evaluations. It builds a form with three questionnaires,
 * moves the second into the first one's step, gives the first a scored criterion, saves an
 * evaluation that answers the first two, and links a property and a document. It then checks four
 * things: the user's evaluation list, the result grouped by step with totals, score and adherence,
 * that another company's id cannot read that result, and the property's documents.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.AvaliacaoImovels;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Sports;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Property evaluations in the app: the user's evaluations (SelectAvaliacaoImovel, g25's procedure), the result of one evaluation by step and questionnaire
    /// (AvaliacaoImovelBusiness, AvaliacaoImovelRetornoRepositorio and their procedures) and the
    /// property's documents (ClienteBusiness, SelectClienteDocumento); another company's
    /// evaluation is no success.
    /// </summary>
    [Collection("Servidor")]
    public class AvaliacaoImovelTests
    {
        public AvaliacaoImovelTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOResultadoDaAvaliacaoEOsDocumentosDoImovel()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            var formulario = App.FormularioDoCargo(cargo, "Vistoria");
            var fachada = App.Questionario(formulario, "Fachada", 1);
            var obs = App.Questionario(formulario, "Observações", 2);
            // Telhado stays in its own step and is never answered. The Single check on the step
            // list below expects only the answered step in the result.
            App.Questionario(formulario, "Telhado", 3);
            // App.Questionario always saves a new Passo with type 502. Observações is therefore
            // moved into Fachada's step and set to type 501, so one step holds both answered
            // questionnaires.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Questionario>().Find(obs.Id).IdPasso = fachada.IdPasso;
                contexto.Set<Questionario>().Find(obs.Id).IdTipoQuestionario = 501;
                contexto.SaveChanges();
            }
            var criterio = Cadastro.Salvar(new Criterio { Nome = "Boa", IdEmpresa = empresa });
            // The Pontuacao of 7 is what the result reports as NotaTotal for the step.
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = fachada.Id, IdCriterio = criterio.Id, Pontuacao = 7, IdTipoCriterio = 3100 });
            var avaliacao = Cadastro.Salvar(new AvaliacaoImovel { IdExecutor = usuario.Id, IdEmpresa = empresa, IdTipoAvaliacaoImovel = 1, IdStatusAvaliacaoImovel = 10900, Observacao = "Imóvel conservado", PDFAvaliacao = "vistoria.pdf", DataEnvio = DateTime.Now, DataRealizacao = DateTime.Now });
            // The first answer is given by criterion and the second as free text in Resposta. The
            // result lists them as Boa with Texto false and Portão novo with Texto true.
            Cadastro.Salvar(new AvaliacaoImovelClienteQuestionario { IdAvaliacaoImovel = avaliacao.Id, IdQuestionario = fachada.Id, IdCriterio = criterio.Id });
            Cadastro.Salvar(new AvaliacaoImovelClienteQuestionario { IdAvaliacaoImovel = avaliacao.Id, IdQuestionario = obs.Id, Resposta = "Portão novo" });
            var imovel = App.ClienteDaCarteira(usuario, "Casa 12");
            Cadastro.Salvar(new AvaliacaoImovelCliente { IdAvaliacaoImovel = avaliacao.Id, IdCliente = imovel.Id, CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            var documento = Cadastro.Salvar(new Documento { Arquivo = "matricula.pdf", IdTipoDocumento = 7902, GUID = Guid.NewGuid().ToString() });
            Cadastro.Salvar(new ClienteDocumento { IdCliente = imovel.Id, IdDocumento = documento.Id });

            var realizada = Assert.Single(App.Lista("SelectAvaliacaoImovel?IdEmpresa=" + empresa + "&IdUsuario=" + usuario.Id));
            // Three integer fields are read by name in one pass and compared in the same order as
            // the expected array.
            Assert.Equal(new[] { avaliacao.Id, imovel.Id, 10900 }, new[] { "IdAvaliacaoImovel", "IdCliente", "IdStatusAvaliacaoImovel" }.Select(c => (int)realizada[c]));
            Assert.Equal("vistoria.pdf", (string)realizada["PDFAvaliacao"]);

            var retorno = App.Dados("SelectAvaliacaoImovelRetorno?IdAvaliacaoImovel=" + avaliacao.Id + "&IdEmpresa=" + empresa);
            Assert.Equal(avaliacao.Id, (int)retorno["IdAvaliacaoImovel"]);
            // TotalRespondido is 2 at both levels because there are two answers, both in the
            // single step.
            Assert.Equal(2, (int)retorno["TotalRespondido"]);
            Assert.Equal("Imóvel conservado", (string)retorno["Mensagem"]);
            Assert.Equal("Avaliação Imóvel", (string)retorno["Descricao"]);
            var passo = Assert.Single((JArray)retorno["ListaAvaliacaoImovelRetornoDetalhado"]);
            Assert.Equal(2, (int)passo["TotalRespondido"]);
            Assert.Equal(7m, (decimal)passo["NotaTotal"]);
            // The expected Aderencia is 100 for this step. The test fixes that value without
            // showing how the service derives it.
            Assert.Equal(100m, (decimal)passo["Aderencia"]);
            var respostas = (JArray)passo["ListaAvaliacaoImovelRetornoDetalhadoQuestionario"];
            Assert.Equal(new[] { "Boa", "Portão novo" }, respostas.Select(r => (string)r["Resposta"]));
            Assert.Equal(new[] { false, true }, respostas.Select(r => (bool)r["Texto"]));
            // The same evaluation is requested with a new company's id, and the read must not
            // succeed, so results are bound to the evaluation's company.
            Assert.False((bool)App.Ler("SelectAvaliacaoImovelRetorno?IdAvaliacaoImovel=" + avaliacao.Id + "&IdEmpresa=" + Cadastro.Empresa().Id)["Sucesso"]);

            // Documento returns the Arquivo of the Documento row linked to the property through
            // ClienteDocumento.
            var lido = Assert.Single(App.Lista("SelectClienteDocumento?IdEmpresa=" + empresa + "&IdCliente=" + imovel.Id));
            Assert.Equal("matricula.pdf", (string)lido["Documento"]);
        }
    }
}
