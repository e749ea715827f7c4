/*
 * Seeds three evaluations of the same form on today's date and one process, then checks through
 * the SOAP service how the check-list counters, listings, photos and analytic reports treat them.
 * xUnit builds a new instance of the class for every fact, so each test gets a fresh Cena and date
 * from the fields. Tests in the Servidor collection never run in parallel with one another.
 * Queries are made as the supervisor or the executor and cover the single day hoje.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Atividades;
using WellaNix.Avaliacoes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The check-lists (evaluations with a status) over SOAP: their counter, list, photos and
    /// analytic report, the counter and list of the routines answered in them; and the analytic
    /// report of the processes opened.
    /// </summary>
    [Collection("Servidor")]
    public class CheckListTests
    {
        readonly Cena cena = new Cena();
        /// <summary>
        /// Midnight of today. The evaluations sit at 09:00, 11:00 and 12:00 of this day, and every
        /// query spans hoje to hoje.
        /// </summary>
        readonly DateTime hoje = DateTime.Today;

        public CheckListTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void CheckListsComStatusFotosERotinas()
        {
            // Two status types. Only their ids matter: they are used as filters and as the value
            // expected for each listed check-list.
            var aberto = Cadastro.Salvar(new TipoStatusAvaliacao());
            var avaliado = Cadastro.Salvar(new TipoStatusAvaliacao());
            // The 09:00 check-list is answered Conforme on form 433. It gets the second status
            // with the executor as the evaluated user, a questionnaire note, and a photo tied to
            // the answer's GUID.
            var checklist = cena.Avaliacao(902, hoje.AddHours(9));
            var resposta = cena.Resposta(checklist, 433, "Conforme");
            Cadastro.Salvar(new AvaliacaoStatus { IdAvaliacao = checklist.Id, IdAvaliado = cena.Executor.Id, IdTipoStatusAvaliacao = avaliado.Id });
            Cadastro.Salvar(new AvaliacaoStatusQuestionario { IdAvaliacao = checklist.Id, IdQuestionario = cena.Questionario.Id, Observacao = "Gôndola limpa" });
            Cadastro.Salvar(new AvaliacaoImagem { GUID = resposta.GUID, GUIDAvaliacao = checklist.GUID, Imagem = "gondola.jpg" });
            // The 11:00 check-list has the other status and no evaluated user, photo or note.
            var outro = cena.Avaliacao(902, hoje.AddHours(11));
            cena.Resposta(outro, 433, "Não conforme");
            Cadastro.Salvar(new AvaliacaoStatus { IdAvaliacao = outro.Id, IdTipoStatusAvaliacao = aberto.Id });
            // A third evaluation with no status and no answer. The counters below expect 2, so it
            // is left out of every check-list result.
            cena.Avaliacao(902, hoje.AddHours(12));
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var contador = s.SelectCheckListContadores(e, u, null, new[] { cena.Filial.Id }, hoje, hoje, null, null);
            Assert.True(contador.Sucesso, contador.Mensagem);
            Assert.Equal(2, contador.Data.Total);
            // The executor filter still returns the 11:00 check-list, although its status names no
            // evaluated user. A last argument of 0 returns both statuses, 09:00 first.
            var lista = s.SelectCheckListListagem(e, u, null, null, hoje, hoje, null, new[] { cena.Executor.Id }, 0);
            Assert.True(lista.Sucesso, lista.Mensagem);
            Assert.Equal(new[] { checklist.Id + " " + avaliado.Id, outro.Id + " " + aberto.Id }, lista.Data.Select(c => c.Id + " " + c.IdTipoStatusAvaliacao));
            // Passing aberto's id as that last argument keeps only the 11:00 check-list.
            Assert.Equal(new[] { outro.Id }, s.SelectCheckListListagem(e, u, null, null, hoje, hoje, null, null, aberto.Id).Data.Select(c => c.Id));
            var fotos = s.SelectFotosCheckList(checklist.Id);
            Assert.True(fotos.Sucesso, fotos.Mensagem);
            // Only the file name after the last '/' is compared, so any path the service puts
            // before the stored name does not matter. 433 is the form the answer was given on.
            Assert.Equal(new[] { "gondola.jpg 433" }, fotos.Data.Select(f => f.Imagem.Split('/').Last() + " " + f.IdTipoFormulario));

            var analitico = s.SelectRelatorioAnaliticoCheckList(e, u, null, null, null, null, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // The 11:00 row ends in a space because that check-list has no questionnaire note.
            Assert.Equal(new[] { "Conforme Gôndola limpa", "Não conforme " }, analitico.Data.Tables[0].Rows.Cast<DataRow>().Select(r => r["Resposta"] + " " + r["Observacao"]));

            var rotinas = s.SelectContadoresRespostaAvaliacaoCheckList(e, null, null, hoje, hoje, null, null);
            Assert.True(rotinas.Sucesso, rotinas.Mensagem);
            Assert.Equal(2, rotinas.Data.Total);
            // The status filter leaves only the 09:00 check-list. Its realization time comes back
            // as dd/MM/yyyy HH:mm.
            var respostas = s.SelectRespostaAvaliacaoCheckList(e, null, null, hoje, hoje, null, null, avaliado.Id);
            Assert.True(respostas.Sucesso, respostas.Mensagem);
            var rotina = Assert.Single(respostas.Data);
            Assert.Equal(new[] { cena.Executor.Nome, hoje.ToString("dd/MM/yyyy") + " 09:00" }, new[] { rotina.Usuario, rotina.DataRealizacao });
        }

        [Fact]
        public void ProcessosAbertosComSuasAtividades()
        {
            // Links the executor to the branch that the report below filters on.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            var processo = Cadastro.Salvar(new Processo { NumeroProcesso = "P-1", Nome = "Abertura de loja", IdEmpresa = cena.Empresa.Id, IdStatusProcesso = 6300, IdUsuario = cena.Executor.Id, IdTipoFuncionalidade = 938 });
            // Ordem 2 is saved before Ordem 1. The expected Cadastro-then-Vistoria rows therefore
            // show the report ordering activities by Ordem, not by insertion.
            foreach (var (ordem, nome) in new[] { (2, "Vistoria"), (1, "Cadastro") })
            {
                var atividade = Cadastro.Salvar(new Atividade { Nome = nome, IdEmpresa = cena.Empresa.Id, Ordem = ordem, IdProcesso = processo.Id });
                Cadastro.Salvar(new ProcessoAtividade { IdProcesso = processo.Id, IdAtividade = atividade.Id, IdUsuario = cena.Executor.Id, IdCliente = cena.Cliente.Id });
            }

            var processos = Cena.Servico.SelectRelatorioAnaliticosProcessos(new[] { cena.Executor.Id }, null, new[] { cena.Filial.Id }, hoje, hoje);

            Assert.True(processos.Sucesso, processos.Mensagem);
            Assert.Equal(new[] { "P-1 EmAndamento Cadastro", "P-1 EmAndamento Vistoria" }, processos.Data.Tables[0].Rows.Cast<DataRow>().Select(r => r["NumeroProcesso"] + " " + r["Status"] + " " + r["Atividade"]));
            // The supervisor, who owns no process, gets no activity rows for the same period.
            Assert.Empty(Cena.Coluna(Cena.Servico.SelectRelatorioAnaliticosProcessos(new[] { cena.Supervisor.Id }, null, null, hoje, hoje).Data, "Atividade"));
        }
    }
}
