/*
 * Drives one evaluation through several ServiceAppEnvio operations and checks both the replies and
 * the stored rows after each. A coaching form with one step and two questions is built so that
 * only the first question's criterion carries game points. Each post answers the first question
 * correctly with grade 8 and the second wrongly with grade 6. The evaluation is sent as a survey
 * twice under one GUID, then as a coaching under a new GUID. Finally a photo is sent twice under
 * one photo GUID.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// Evaluations the app sends through ServiceAppEnvio (ProcessoAvaliacao): the evaluation with its
    /// visited client and answers, the game points its answers earn, the answer summary a survey
    /// or coaching gets back (kept once per GUID and type), the grade of a coaching, and the
    /// evaluation's photos.
    /// </summary>
    [Collection("Servidor")]
    public class EnvioAvaliacaoTests
    {
        public EnvioAvaliacaoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Builds the request body: the executor is also the one evaluated and the dates are fixed
        /// day-first strings. The evaluation-level answer list is empty, and every answer sits
        /// under a single client visit with a check-in and a check-out.
        /// </summary>
        static object Avaliacao(Empresa empresa, int executor, Cliente cliente, int tipo, string guid, params object[] respostas)
        {
            return new
            {
                IdEmpresa = empresa.Id, IdExecutor = executor, IdAvaliado = executor, IdTipoAvaliacao = tipo, GUID = guid,
                DataEnvio = "10/03/2026 10:00:00", DataRealizacao = "10/03/2026 09:00:00",
                ListaAvaliacaoQuestionario = new object[0],
                ListaAvaliacaoCliente = new[] { new { IdCliente = cliente.Id, CheckIn = "10/03/2026 08:00:00", CheckOut = "10/03/2026 09:00:00", ListaAvaliacaoClienteQuestionario = respostas } },
            };
        }

        [Fact]
        public void AvaliacaoComRespostasPontosResumoNotaEFotos()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Usuario(empresa, "x");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = empresa.Id });
            var formulario = Cadastro.Salvar(new Formulario { Nome = "Pesquisa", IdEmpresa = empresa.Id, IdTipoFormulario = (int)EnumTipoFormulario.Coaching });
            var passo = Cadastro.Salvar(new Passo { Nome = "Gôndola" });
            Func<string, Questionario> pergunta = nome => Cadastro.Salvar(new Questionario { Nome = nome, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, Ordem = 1 });
            var limpa = pergunta("Limpa?");
            var cheia = pergunta("Cheia?");
            var sim = Cadastro.Salvar(new Criterio { Nome = "Sim", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = limpa.Id, IdCriterio = sim.Id, IdTipoCriterio = (int)EnumTipoCriterio.Padrao, PontuacaoGame = 5, Correta = true });
            Cadastro.Salvar(new QuestionarioCriterio { IdQuestionario = cheia.Id, IdCriterio = sim.Id, IdTipoCriterio = (int)EnumTipoCriterio.Padrao, Correta = true });
            var guid = Guid.NewGuid().ToString();
            // Each call makes new GUIDs for the two answers, so a resend under the same evaluation
            // GUID differs only in those.
            Func<int, string, JObject> enviar = (tipo, g) => App.Post("ServiceAppEnvio.svc/InsertAvaliacao", Avaliacao(empresa, promotor.Id, cliente, tipo, g,
                new { IdQuestionario = limpa.Id, IdCriterio = sim.Id, Nota = 8m, Correta = true, GUID = Guid.NewGuid().ToString() },
                new { IdQuestionario = cheia.Id, IdCriterio = sim.Id, Nota = 6m, Correta = false, GUID = Guid.NewGuid().ToString() }));

            var pesquisa = App.Dados(enviar((int)EnumTipoFuncionalidade.Pesquisa, guid));
            var reenviada = App.Dados(enviar((int)EnumTipoFuncionalidade.Pesquisa, guid));

            // The expected "Coaching" matches the form's type, while the post used the Pesquisa
            // type.
            Assert.Equal("Coaching", (string)pesquisa["Descricao"]);
            var passoResumo = Assert.Single(pesquisa["ListaAvaliacaoRetornoDetalhado"]);
            Assert.Equal("Gôndola", (string)passoResumo["Passo"]);
            Assert.Equal(2, (int)passoResumo["TotalRespondido"]);
            // The expected value is 50, with one of the two answers marked correct.
            Assert.Equal(50m, (decimal)passoResumo["Aderencia"]);
            // The resend returns the same IdAvaliacao, so it did not create a second evaluation.
            Assert.Equal((int)pesquisa["IdAvaliacao"], (int)reenviada["IdAvaliacao"]);
            using (var contexto = new SydeRo.Context())
            {
                var avaliacao = contexto.Avaliacaos.Single(a => a.GUID == guid);
                Assert.Equal(new DateTime(2026, 3, 10, 9, 0, 0), avaliacao.DataRealizacao);
                var visita = contexto.AvaliacaoClientes.Single(c => c.IdAvaliacao == avaliacao.Id);
                Assert.Equal(cliente.Id, visita.IdCliente);
                Assert.Equal(2, contexto.AvaliacaoClienteQuestionarios.Count(q => q.IdAvaliacaoCliente == visita.Id));
                var pontos = contexto.PontuacaoGameUsuarios.Single(p => p.IdAvaliacaoCliente == visita.Id);
                Assert.Equal(promotor.Id, pontos.IdUsuario);
                // 5 is the PontuacaoGame of the only criterion link that has one, which belongs to
                // the question answered correctly.
                Assert.Equal(5m, pontos.Pontuacao);
            }

            var guidCoaching = Guid.NewGuid().ToString();
            Assert.True((bool)enviar((int)EnumTipoFuncionalidade.Coaching, guidCoaching)["Sucesso"]);
            // The coaching's grade of 7 is the mean of the answers' grades 8 and 6.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(7m, contexto.Avaliacaos.Single(a => a.GUID == guidCoaching).Nota);

            var guidFoto = Guid.NewGuid().ToString();
            var foto = App.Post("ServiceAppEnvio.svc/InsertAvaliacaoImagem", new { GUID = guidFoto, GUIDAvaliacao = guid, Imagem = App.Png, Observacao = "Gôndola" });
            // This sends the same photo GUID again without an Observacao. The Single look-up and
            // the kept "Gôndola" below show that it neither added a row nor overwrote the first.
            App.Post("ServiceAppEnvio.svc/InsertAvaliacaoImagem", new { GUID = guidFoto, GUIDAvaliacao = guid, Imagem = App.Png });
            Assert.True((bool)foto["Sucesso"], (string)foto["Mensagem"]);
            using (var contexto = new SydeRo.Context())
            {
                var imagem = contexto.AvaliacaoImagems.Single(i => i.GUID == guidFoto);
                Assert.Equal("Gôndola", imagem.Observacao);
                // The stored Imagem is a file name under the UrlInsertImagem folder, joined to it
                // by plain concatenation.
                Assert.True(File.Exists(ConfigurationManager.AppSettings["UrlInsertImagem"] + imagem.Imagem));
            }
        }
    }
}
