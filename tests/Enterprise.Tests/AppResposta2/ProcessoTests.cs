/*
 * Builds a process with two ordered activities, an activity tied to another process Id, extra
 * forms, one completed activity with an answered question and item, and an hour control. It then
 * checks the activity lists, the process list, the answer reads and the hour-control filter. The
 * second test saves two answers for the same activity plus a second process without completed
 * activities. It checks that each answer keeps its own item in both the direct and the offline
 * read.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Atividades;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The processes in the app: the activities of a process with their forms (SelectAtividade, all of
    /// them offline in SelectAtividadeOffLine), the user's processes (SelectProcessoRetorno), an
    /// activity's answers read through the Context (SelectProcessoAtividadeRetorno, and the user's
    /// latest ones in SelectProcessoAtividadeRetornoOffLine; an activity never done answers no
    /// success) and the hour controls (SelectControleHoraUsuarioAtividade).
    /// </summary>
    [Collection("Servidor")]
    public class ProcessoTests
    {
        public ProcessoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsAtividadesDoProcessoERespostasDaAtividadeFeita()
        {
            var v = new Visitas();
            var usuario = v.Usuario();
            var chefe = v.Usuario();
            int e = v.Empresa.Id;
            var questionario = v.Questionario(EnumTipoFormulario.Coaching);
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
            var processo = Cadastro.Salvar(new Processo { Nome = "Obra", NumeroProcesso = "P-1", GUID = "g", IdEmpresa = e, IdUsuario = usuario.Id, IdStatusProcesso = 6300, IdJsonRetorno = json.Id, IdTipoFuncionalidade = 900 });
            // Ordem 1 sets Inicial, which the activity read returns as a flag.
            Func<string, int, int, Atividade> atividade = (nome, ordem, idProcesso) => Cadastro.Salvar(new Atividade { Nome = nome, Descricao = nome, IdEmpresa = e, IdTipoAtividade = 6200, Ordem = ordem, IdFormulario = questionario.IdFormulario, IdProcesso = idProcesso, Inicial = ordem == 1 });
            var inicio = atividade("Início", 1, processo.Id);
            var fim = atividade("Fim", 2, processo.Id);
            // Tied to processo.Id + 1000, this activity is left out of the process read but still
            // counted by the offline read, which lists all three.
            atividade("De outro processo", 1, processo.Id + 1000);
            var extra = Cadastro.Salvar(new Formulario { Nome = "Extra", IdEmpresa = e, IdTipoFormulario = 400 });
            Cadastro.Salvar(new AtividadeFormulario { IdAtividade = fim.Id, IdFormulario = questionario.IdFormulario, IdProcesso = processo.Id });
            // Fim gets two form links, its own questionnaire's form and Extra, which are returned
            // in that order.
            Cadastro.Salvar(new AtividadeFormulario { IdAtividade = fim.Id, IdFormulario = extra.Id, IdProcesso = processo.Id });
            var feita = Cadastro.Salvar(new ProcessoAtividade { IdProcesso = processo.Id, IdAtividade = inicio.Id, IdUsuario = usuario.Id, IdCliente = v.Cliente().Id });
            // The question carries nota 9 and one item answer. Both answer reads must return this
            // nested under the completed activity.
            var resposta = Cadastro.Salvar(new ProcessoAtividadeQuestionario { IdProcesso = processo.Id, IdProcessoAtividade = feita.Id, IdQuestionario = questionario.Id, Resposta = "Sim", Nota = 9 });
            var item = Cadastro.Salvar(new Item { Nome = "Parede", IdEmpresa = e });
            Cadastro.Salvar(new ProcessoAtividadeQuestionarioItem { IdProcessoAtividadeQuestionario = resposta.Id, IdItem = item.Id, Resposta = "Pintada" });
            // The hour control is saved against inicio. The read below passes IdAtividade=0 and
            // still expects it, filtered by process and status.
            Cadastro.Salvar(new ControleHoraUsuarioAtividade { IdProcesso = processo.Id, IdAtividade = inicio.Id, IdUsuario = usuario.Id, Nome = "Hora extra", DataReferencia = "20240102", GUID = "h", IdJsonRetorno = json.Id, IdTipoStatusHorasUsuario = 6500, DataSolicitacao = DateTime.Today, IdUsuarioSolicitado = chefe.Id, IdUsuarioSolicitou = usuario.Id, MostraBotao = true });
            string u = "&IdUsuario=" + usuario.Id, empresa = "IdEmpresa=" + e;

            var atividades = App.Lista("SelectAtividade?" + empresa + u + "&IdProcesso=" + processo.Id);
            Assert.Equal(new[] { "Início", "Fim" }, App.Campo(atividades, "Nome"));
            Assert.Equal(new[] { questionario.IdFormulario, extra.Id }, atividades[1]["ListaAtividadeFormulario"].Select(f => (int)f["IdFormulario"]));
            Assert.True((bool)atividades[0]["Inicial"]);
            Assert.Equal(3, App.Lista("SelectAtividadeOffLine?" + empresa + u).Length);
            Assert.Equal(new[] { "P-1 Obra 6300" }, App.Lista("SelectProcessoRetorno?IdUsuario=" + usuario.Id).Select(p => p["NumeroProcesso"] + " " + p["Nome"] + " " + p["IdStatusProcesso"]));

            // The direct read, by process and activity, and the offline read, by company and user,
            // must return the same nested answer.
            foreach (var caminho in new[] { "SelectProcessoAtividadeRetorno?IdProcesso=" + processo.Id + "&IdAtividade=" + inicio.Id, "SelectProcessoAtividadeRetornoOffLine?" + empresa + u })
            {
                var lida = App.Dados(caminho);
                Assert.Equal(new[] { feita.Id, inicio.Id, usuario.Id }, new[] { "Id", "IdAtividade", "IdUsuario" }.Select(c => (int)lida[c]));
                var questao = Assert.Single(lida["ListaProcessoAtividadeQuestionario"]);
                // Nota is compared after formatting with no decimals, so 9 matches whatever scale
                // the value comes back with.
                Assert.Equal(new[] { questionario.Nome, "Sim", "9" }, new[] { (string)questao["NomeQuestionario"], (string)questao["Resposta"], ((decimal)questao["Nota"]).ToString("0") });
                var lido = Assert.Single(questao["ListaProcessoAtividadeQuestionarioItem"]);
                Assert.Equal(new[] { "Parede", "Pintada" }, new[] { (string)lido["NomeItem"], (string)lido["Resposta"] });
            }
            // Fim was never completed, so reading its answers gives Sucesso false.
            Assert.False((bool)App.Ler("SelectProcessoAtividadeRetorno?IdProcesso=" + processo.Id + "&IdAtividade=" + fim.Id)["Sucesso"]);

            var controle = Assert.Single(App.Lista("SelectControleHoraUsuarioAtividade?IdProcesso=" + processo.Id + "&IdAtividade=0&" + empresa + "&IdTipoStatusHorasUsuario=6500" + u));
            Assert.Equal(new[] { "Hora extra", chefe.Nome, usuario.Nome, "True" }, new[] { "Nome", "UsuarioSolicitado", "UsuarioSolicitou", "MostraBotao" }.Select(c => (string)controle[c]));
            // With IdProcesso 0 and status 6501 the list is empty, since the only saved control
            // has status 6500.
            Assert.Empty(App.Lista("SelectControleHoraUsuarioAtividade?IdProcesso=0&IdAtividade=0&" + empresa + "&IdTipoStatusHorasUsuario=6501" + u));
        }

        [Fact]
        public void CadaQuestionarioTrazSoSeusItensEUmProcessoSemAtividadeFeitaNaoParaOOffLine()
        {
            var v = new Visitas();
            var usuario = v.Usuario();
            int e = v.Empresa.Id;
            var questionario = v.Questionario(EnumTipoFormulario.Coaching);
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
            // Both processes share the same name, number and GUID. Only the first gets an
            // activity, which the offline read must still find.
            Func<Processo> processo = () => Cadastro.Salvar(new Processo { Nome = "Obra", NumeroProcesso = "P-1", GUID = "g", IdEmpresa = e, IdUsuario = usuario.Id, IdStatusProcesso = 6300, IdJsonRetorno = json.Id, IdTipoFuncionalidade = 900 });
            var obra = processo();
            var inicio = Cadastro.Salvar(new Atividade { Nome = "Início", Descricao = "Início", IdEmpresa = e, IdTipoAtividade = 6200, Ordem = 1, IdFormulario = questionario.IdFormulario, IdProcesso = obra.Id, Inicial = true });
            var feita = Cadastro.Salvar(new ProcessoAtividade { IdProcesso = obra.Id, IdAtividade = inicio.Id, IdUsuario = usuario.Id, IdCliente = v.Cliente().Id });
            var item = Cadastro.Salvar(new Item { Nome = "Parede", IdEmpresa = e });
            // Each pass saves a question with its own item, and the read must keep each item under
            // its own question.
            foreach (var resposta in new[] { "Não", "Sim" })
            {
                var questao = Cadastro.Salvar(new ProcessoAtividadeQuestionario { IdProcesso = obra.Id, IdProcessoAtividade = feita.Id, IdQuestionario = questionario.Id, Resposta = resposta, Nota = 9 });
                Cadastro.Salvar(new ProcessoAtividadeQuestionarioItem { IdProcessoAtividadeQuestionario = questao.Id, IdItem = item.Id, Resposta = "Item " + resposta });
            }
            // The second process has no completed activity and is saved after the first one.
            processo();

            foreach (var caminho in new[] { "SelectProcessoAtividadeRetorno?IdProcesso=" + obra.Id + "&IdAtividade=" + inicio.Id, "SelectProcessoAtividadeRetornoOffLine?IdEmpresa=" + e + "&IdUsuario=" + usuario.Id })
            {
                var lida = App.Dados(caminho);
                Assert.Equal(feita.Id, (int)lida["Id"]);
                // Sorting makes the check independent of the order the questions come back in.
                // Each line pairs an answer with its item, as in "Não: Item Não".
                Assert.Equal(new[] { "Não: Item Não", "Sim: Item Sim" }, lida["ListaProcessoAtividadeQuestionario"].Select(q => q["Resposta"] + ": " + string.Join(", ", q["ListaProcessoAtividadeQuestionarioItem"].Select(i => (string)i["Resposta"]))).OrderBy(r => r));
            }
        }
    }
}
