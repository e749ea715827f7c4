/*
 * Checks the "my results" queries for one user. The user makes three evaluations: a "Diz aí" ten
 * minutes ago of type 903, a plain visit five minutes ago, and a coaching visit now of type 901.
 * The coaching visit is then given an evaluated user and a score through the data context. The
 * timeline, contributions, visit history, monthly coaching and targets are each read and compared
 * with these rows. A second test checks that each store in the monthly coaching keeps only its own
 * answers.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// "My results" in the app: the timeline of the user's evaluations with the coaching answers,
    /// the "Diz aí" contributions, the history of visits, this month's coaching and the targets
    /// (RelatorioBusiness, EstruturaBusiness, their repositories and procedures). The timeline
    /// pages by ProximoRegistro.
    /// </summary>
    [Collection("Servidor")]
    public class MeusResultadosTests
    {
        /// <summary>
        /// Receives the collection's shared fixture; it is not kept.
        /// </summary>
        public MeusResultadosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazALinhaDoTempoContribuicoesHistoricoCoachingEMetas()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            // The evaluated user belongs to a separate company made just for this test.
            var avaliado = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var formulario = App.FormularioDoCargo(cargo, "Coaching");
            var questionario = App.Questionario(formulario, "Postura", 1);
            var cliente = App.ClienteDaCarteira(usuario, "Loja Azul");
            var pesquisa = App.Resposta(usuario, questionario, cliente, null, DateTime.Now.AddMinutes(-5));
            // The extra argument 901 marks this visit's type. The one made five minutes earlier
            // has no type argument.
            var coaching = App.Resposta(usuario, questionario, cliente, null, DateTime.Now, 901);
            // The "Diz aí" evaluation has no visit attached. It is the oldest of the three.
            var dizAi = Cadastro.Salvar(new Avaliacao { IdExecutor = usuario.Id, IdAvaliado = avaliado.Id, IdEmpresa = cargo.IdEmpresa, IdTipoAvaliacao = 903, Observacao = "Ótimo atendimento", DataRealizacao = DateTime.Now.AddMinutes(-10), DataEnvio = DateTime.Now });
            // The evaluated user and the score 8.5 are written on the coaching's Avaliacao before
            // any query runs.
            using (var contexto = new SydeRo.Context())
            {
                var avaliacao = contexto.Set<Avaliacao>().Find(coaching.IdAvaliacao);
                avaliacao.IdAvaliado = avaliado.Id;
                avaliacao.Nota = 8.5m;
                contexto.SaveChanges();
            }
            var meta = Cadastro.Salvar(new Meta { IdUsuario = usuario.Id, IdEmpresa = cargo.IdEmpresa, ValorMeta = 30, ValorMetaDecimal = 30.5m, DataReferencia = DateTime.Today, IdFormulario = formulario.Id });
            var id = "?IdUsuario=" + usuario.Id;

            var linha = App.Lista("SelectMinhaLinhaTempo" + id + "&ProximoRegistro=0");
            // The timeline is newest first: coaching now (901), the plain visit (902) and the "Diz
            // aí" (903).
            Assert.Equal(new[] { 901, 902, 903 }, linha.Select(l => (int)l["IdTipoFuncionalidade"]));
            Assert.Equal("Coaching", (string)linha[0]["Nome"]);
            var resposta = Assert.Single((JArray)linha[0]["ListaMinhaLinhaTempoDetalhe"]);
            Assert.Equal("Postura", (string)resposta["Nome"]);
            Assert.Equal("Sim", (string)resposta["Descricao"]);
            // Only the coaching entry brings its answers. The plain visit's detail list is empty.
            Assert.Empty((JArray)linha[1]["ListaMinhaLinhaTempoDetalhe"]);
            // ProximoRegistro=2 skips the first two entries, which leaves only the "Diz aí".
            Assert.Equal(903, (int)Assert.Single(App.Lista("SelectMinhaLinhaTempo" + id + "&ProximoRegistro=2"))["IdTipoFuncionalidade"]);

            var contribuicao = Assert.Single(App.Lista("SelectMinhasContribuicoes" + id + "&ProximoRegistro=0"));
            // The "Diz aí" evaluation is the user's one contribution. It comes back as type 2501,
            // named after the evaluated user and carrying the observation.
            Assert.Equal(2501, (int)contribuicao["IdTipoContribuicao"]);
            Assert.Equal(avaliado.Nome, (string)contribuicao["Nome"]);
            Assert.Equal("Ótimo atendimento", (string)contribuicao["Observacao"]);

            var historico = App.Lista("SelectHistoricoAvaliacao?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + usuario.Id);
            // The history lists visits newest first, by IdAvaliacaoCliente: coaching as 2303, then
            // the plain visit as 2304. The "Diz aí" is absent.
            Assert.Equal(new[] { coaching.IdAvaliacaoCliente.Value, pesquisa.IdAvaliacaoCliente.Value }, historico.Select(h => (int)h["IdReferencia"]));
            Assert.Equal(new[] { 2303, 2304 }, historico.Select(h => (int)h["IdTipoHistorico"]));
            Assert.Equal("Loja Azul", (string)historico[0]["Nome"]);
            Assert.Equal("Postura", (string)Assert.Single((JArray)historico[0]["ListaHistoricoAvaliacaoDetalhe"])["Nome"]);

            var mensal = Assert.Single(App.Lista("SelectCoachingMensal" + id));
            Assert.Equal(coaching.IdAvaliacao, (int)mensal["IdAvaliacao"]);
            Assert.Equal(avaliado.Nome, (string)mensal["Avaliado"]);
            // The monthly coaching carries the evaluated user's name and the 8.5 set through the
            // context.
            Assert.Equal(8.5m, (decimal)mensal["NotaCoaching"]);
            var visita = Assert.Single((JArray)mensal["ListaCoachingMensalDetalhe"]);
            Assert.Equal("Loja Azul", (string)visita["Cliente"]);
            Assert.Equal("Sim", (string)Assert.Single((JArray)visita["ListaCoachingMensalDetalheQuestionario"])["Resposta"]);

            var lida = Assert.Single(App.Lista("SelectMeta" + id));
            Assert.Equal(meta.Id, (int)lida["Id"]);
            // ValorMeta and ValorMetaDecimal come back separately, as 30 and 30.5.
            Assert.Equal(30, (int)lida["ValorMeta"]);
            Assert.Equal(30.5m, (decimal)lida["ValorMetaDecimal"]);
            Assert.Equal(formulario.Id, (int)lida["IdFormulario"]);
        }

        [Fact]
        public void NoCoachingDoMesCadaLojaTrazSoAsSuasRespostas()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var questionario = App.Questionario(App.FormularioDoCargo(cargo, "Coaching"), "Postura", 1);
            var azul = App.ClienteDaCarteira(usuario, "Loja Azul");
            var verde = App.ClienteDaCarteira(usuario, "Loja Verde");
            var coaching = App.Resposta(usuario, questionario, azul, null, DateTime.Now, 901);
            // A second visit at "Loja Verde" is added to the same coaching Avaliacao, with its own
            // answer "Não".
            var visita = Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = coaching.IdAvaliacao, IdCliente = verde.Id, CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = coaching.IdAvaliacao, IdAvaliacaoCliente = visita.Id, IdQuestionario = questionario.Id, Resposta = "Não", DataPreenchimento = DateTime.Now });

            var mensal = Assert.Single(App.Lista("SelectCoachingMensal?IdUsuario=" + usuario.Id));
            var visitas = (JArray)mensal["ListaCoachingMensalDetalhe"];
            // Each visit is folded into one string, the store name followed by its answers. "Loja
            // Azul Sim" and "Loja Verde Não" show that no store's answers leak into the other.
            Assert.Equal(new[] { "Loja Azul Sim", "Loja Verde Não" }, visitas.Select(v => v["Cliente"] + " " + string.Join(" ", v["ListaCoachingMensalDetalheQuestionario"].Select(q => (string)q["Resposta"]))));
        }
    }
}
