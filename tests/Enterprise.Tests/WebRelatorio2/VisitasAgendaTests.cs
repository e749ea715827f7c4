/*
 * Checks the visit, agenda, effectiveness, photo, app-usage and editable-form queries of the
 * report service. Most tests call Agenda, which plans two stores for the executor today, visits
 * one with a survey and justifies the other. So the expected figures follow from 2 planned, 1 done
 * and 1 justified. Other tests save their own evaluations at chosen hours through the scene. Each
 * query runs for today, or a short span ending today, and is then repeated with a filter that
 * should leave the saved data out.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Usuarios;
using WellaNix.Versao;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The visit and agenda reports over SOAP: the visits and their check-outs, the general agenda
    /// and its consolidation, the surveys' adherence to the agenda (and its extraction), the
    /// effectiveness of surveys and check-ins, the ideal point-of-sale grades, the evaluations a
    /// promoter made, the visit check-list, the photo albums, the app's use, and the editable forms.
    /// </summary>
    [Collection("Servidor")]
    public class VisitasAgendaTests
    {
        /// <summary>
        /// xUnit creates a new instance, and so a new scene, for every test.
        /// </summary>
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;

        public VisitasAgendaTests(ServidorFixture servidor)
        {
        }

        /// <summary>Today's agenda of the executor with the scene's store (visited with a survey) and another (not visited, justified).</summary>
        WellaNix.Clientes.Cliente Agenda()
        {
            // The executor is tied to the scene's branch and placed under the supervisor from
            // today. This lets queries made as the supervisor or by branch reach the executor's
            // data.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = cena.Executor.Id, IdSuperior = cena.Supervisor.Id, DataInicio = hoje });
            var outra = cena.NovoCliente();
            // Both stores enter the executor's portfolio and today's agenda, making 2 planned
            // visits.
            var agenda = Cadastro.Salvar(new Agenda { DataReferencia = hoje, IdUsuario = cena.Executor.Id, IdTipoFuncionalidade = 910 });
            foreach (var cliente in new[] { cena.Cliente, outra })
            {
                var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = cena.Executor.Id, IdCliente = cliente.Id });
                Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, IdTipoAgendaRoteiro = 8800 });
            }
            // Only the other store gets a justification, "Chuva", saved with the same status as
            // the pending ones elsewhere.
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = cena.Executor.Id, IdCliente = outra.Id, Justificativa = "Chuva", IdStatus = 6400 });
            // This survey at 10:00, with one answer, is the visit that counts as done for the
            // scene's store.
            var pesquisa = cena.Avaliacao(902, hoje.AddHours(10));
            cena.Resposta(pesquisa, 405, "12");
            return outra;
        }

        [Fact]
        public void VisitasECheckOutsDoPeriodo()
        {
            // There are three evaluations: a survey today at 09:00, a coaching today at 14:00 at
            // another store, and a survey two days ago that today's queries must skip.
            cena.Avaliacao(902, hoje.AddHours(9));
            cena.Avaliacao(901, hoje.AddHours(14), cena.NovoCliente());
            cena.Avaliacao(902, hoje.AddDays(-2));
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var visitas = s.SelectRelatorioVisitas(e, null, null, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(visitas.Sucesso, visitas.Mensagem);
            // Both of today's visits show 30 minutes between check-in and check-out; the older
            // visit falls outside the day.
            Assert.Equal(new[] { "Pesquisa 30", "Coaching 30" }, Tabela.Linhas(visitas.Data, "TipoAvaliacao", "Minutos"));
            // With the supervisor's id in the user filter, nothing is listed.
            Assert.Empty(Tabela.Linhas(s.SelectRelatorioVisitas(e, null, new[] { cena.Supervisor.Id }, null, hoje, hoje).Data, "Cliente"));
            var saidas = s.SelectRelatorioFarraialCheckOuts(e, u, null, null, new[] { cena.Filial.Id }, null, null, null, null, null, null, hoje.AddDays(-2), hoje);
            Assert.True(saidas.Sucesso, saidas.Mensagem);
            // From two days ago to today all three evaluations come back. The first row is the
            // oldest, with its check-out 30 minutes after its check-in.
            Assert.Equal(3, saidas.Data.Tables[0].Rows.Count);
            Assert.Equal(hoje.AddDays(-2).AddMinutes(30), saidas.Data.Tables[0].Rows[0]["CheckOut"]);
        }

        [Fact]
        public void AgendaGeralEConsolidada()
        {
            var outra = Agenda();
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var geral = s.SelectAgendaGeral(e, u, null, null, null, null, null, null, new[] { cena.Supervisor.Id }, null, null, null, null, null, hoje, hoje);
            Assert.True(geral.Sucesso, geral.Mensagem);
            Assert.Equal("Analitico", geral.Data.Tables[0].TableName);
            // The visited store reads Sim with an empty justification, hence the trailing space;
            // the other reads Não with "Chuva". Both sides are sorted because row order is not
            // asserted.
            Assert.Equal(new[] { cena.Cliente.Nome + " Sim ", outra.Nome + " Não Chuva" }.OrderBy(l => l), Tabela.Linhas(geral.Data, "Cliente", "Realizada", "Justificativa").OrderBy(l => l));
            // Filtering by the other store's id alone keeps only its row.
            Assert.Equal(new[] { outra.Nome }, Tabela.Linhas(s.SelectAgendaGeral(e, u, null, null, null, null, null, null, null, null, null, null, null, new[] { outra.Id }, hoje, hoje).Data, "Cliente"));
            // The position that takes the supervisor's id above yields nothing with the executor's
            // id.
            Assert.Empty(Tabela.Linhas(s.SelectAgendaGeral(e, u, null, null, null, null, null, null, new[] { cena.Executor.Id }, null, null, null, null, null, hoje, hoje).Data, "Cliente"));
            var consolidado = s.SelectAgendaGeralConsolidado(e, u, null, null, new[] { cena.Filial.Id }, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(consolidado.Sucesso, consolidado.Mensagem);
            // The executor's row shows 2 planned, 1 done and 1 justified, so effectiveness is 1 /
            // 2 = 50.
            Assert.Equal(new[] { cena.Executor.Nome + " 2 1 1 50" }, Tabela.Linhas(consolidado.Data, "Usuario", "Agendados", "Realizados", "Justificados", "Efetividade"));
        }

        [Fact]
        public void AderenciaDasPesquisasAAgenda()
        {
            Agenda();
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var aderencia = s.SelectAderenciaPesquisasReal(e, u, new[] { cena.Filial.Id }, hoje, hoje);
            Assert.True(aderencia.Sucesso, aderencia.Mensagem);
            // Single asserts exactly one row for the day.
            var dia = Assert.Single(aderencia.Data);
            // There are 2 planned and 1 done, with the one answer counted as share and none as
            // price or stock.
            Assert.Equal(new[] { 2, 1, 1, 0, 0 }, new[] { dia.Planejado, dia.Realizado, dia.ShareRealizado, dia.PrecoRealizado, dia.EstoqueRealizado });
            // One justification, no revisit, and the day is not adherent.
            Assert.Equal(new[] { cena.Executor.Nome, "1", "0", "Não" }, new[] { dia.Usuario, dia.Justificado, dia.Revisita, dia.Aderente });
            // An unknown branch still succeeds, returning an empty list.
            var vazio = s.SelectAderenciaPesquisasReal(e, u, new[] { cena.Filial.Id + 1 }, hoje, hoje);
            Assert.True(vazio.Sucesso);
            Assert.Empty(vazio.Data);
            var extracao = s.ExtrairAderenciaPesquisasReal(e, u, null, hoje, hoje);
            Assert.True(extracao.Sucesso, extracao.Mensagem);
            // The extraction, with no branch filter, gives the same 2 planned and 1 done.
            Assert.Equal(new[] { "2 1 Não" }, Tabela.Linhas(extracao.Data, "Planejado", "Realizado", "Aderente"));
        }

        [Fact]
        public void EfetividadeDePesquisasECheckIns()
        {
            Agenda();
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var pesquisa = s.SelectRelatorioConsolidadoEfetividade(e, u, null, null, null, new[] { cena.Executor.Id }, hoje, hoje);
            Assert.True(pesquisa.Sucesso, pesquisa.Mensagem);
            Assert.Equal("Efetividade Pesquisa", pesquisa.Data.Tables[0].TableName);
            // 2 planned visits and 1 survey give 50.
            Assert.Equal(new[] { cena.Executor.Nome + " 2 1 50" }, Tabela.Linhas(pesquisa.Data, "Promotor", "Agendados", "Pesquisas", "Efetividade"));
            var checkin = s.SelectRelatorioConsolidadoEfetividadeCheckIn(e, u, null, null, new[] { cena.Filial.Id }, null, hoje, hoje);
            Assert.True(checkin.Sucesso, checkin.Mensagem);
            // The check-in figures match: 2 planned, 1 done, 50.
            Assert.Equal(new[] { "2 1 50" }, Tabela.Linhas(checkin.Data, "Agendados", "Realizados", "Efetividade"));
        }

        [Fact]
        public void NotasDoPdvIdealPorLoja()
        {
            // There are two type-937 evaluations and one type-902; only the two 937 ones are
            // expected among the notes.
            cena.Avaliacao(937, hoje.AddHours(9));
            cena.Avaliacao(937, hoje.AddHours(15));
            cena.Avaliacao(902, hoje.AddHours(11));
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var notas = s.SelectPDVIdealClienteNota(e, u, null, null, null, new[] { cena.Supervisor.Id }, null, null, null, null, hoje, hoje);
            Assert.True(notas.Sucesso, notas.Mensagem);
            // Each of the two 937 evaluations is expected to carry a note of 8.5.
            Assert.Equal(new[] { 8.5m, 8.5m }, Cena.Numeros(notas.Data, "Nota"));
            var consolidado = s.SelectPDVIdealClienteNotaConsolidado(e, u, new[] { cena.Cargo.Id }, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(consolidado.Sucesso, consolidado.Mensagem);
            // The 2 evaluations average (8.5 + 8.5) / 2 = 8.50. Commas become dots so the check
            // does not depend on the server's number format.
            Assert.Equal(new[] { cena.Cliente.Nome + " 2 8.50" }, Tabela.Linhas(consolidado.Data, "Cliente", "Avaliacoes", "NotaMedia").Select(l => l.Replace(',', '.')));
            // The position that takes the supervisor's id yields nothing with the executor's id.
            Assert.Empty(Tabela.Linhas(s.SelectPDVIdealClienteNota(e, u, null, null, null, new[] { cena.Executor.Id }, null, null, null, null, hoje, hoje).Data, "Nota"));
        }

        [Fact]
        public void AvaliacoesDoPromotorEChecklistDasVisitas()
        {
            // Saved at 09:05 so the hour column can be checked to the minute.
            var avaliacao = cena.Avaliacao(902, hoje.AddHours(9).AddMinutes(5));
            cena.Resposta(avaliacao, 402, "Sim");
            // This one is three days back, outside the day asked for.
            cena.Avaliacao(902, hoje.AddDays(-3));
            var s = Cena.Servico;
            int e = cena.Empresa.Id;

            var retorno = s.SelectRetornoAvaliacao(e, cena.Executor.Id, hoje, hoje);
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            // Only today's evaluation shows, and HoraPesquisa reads as 09:05.
            Assert.Equal(new[] { avaliacao.Id + " " + cena.Cliente.Nome + " 09:05" }, retorno.Data.Select(r => r.IdPesquisa + " " + r.Cliente + " " + r.HoraPesquisa));
            // The supervisor made no evaluation.
            Assert.Empty(s.SelectRetornoAvaliacao(e, cena.Supervisor.Id, hoje, hoje).Data);
            var checklist = s.RelatorioAnaliticoCheckListDeVisita(e, cena.Supervisor.Id, null, null, null, null, hoje, hoje);
            Assert.True(checklist.Sucesso, checklist.Mensagem);
            Assert.Equal(new[] { cena.Questionario.Nome + " Sim" }, Tabela.Linhas(checklist.Data, "Questionario", "Resposta"));
        }

        [Fact]
        public void AlbunsDeFotosDasAvaliacoes()
        {
            var avaliacao = cena.Avaliacao(902, hoje.AddHours(9));
            // The photo has its own GUID and is tied to the evaluation through GUIDAvaliacao.
            Cadastro.Salvar(new AvaliacaoImagem { GUID = Guid.NewGuid().ToString(), GUIDAvaliacao = avaliacao.GUID, Imagem = "gondola.jpg", IdTipoIndicadorAvaliacaoImagem = 9100 });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var album = s.SelectRelatorioAnaliticoAlbumFotos(e, u, null, null, null, null, null, null, null, new[] { cena.Executor.Id }, hoje, hoje);
            Assert.True(album.Sucesso, album.Mensagem);
            Assert.Equal(new[] { "gondola.jpg " + cena.Cliente.Nome }, Tabela.Linhas(album.Data, "Imagem", "Cliente"));
            // A cargo id one above the scene's matches no user and leaves the inventory album
            // empty.
            var inventario = s.SelectRelatorioAnaliticoInventarioAlbumFotosSelsara(e, u, null, null, null, null, null, null, null, null, new[] { cena.Cargo.Id + 1 }, hoje, hoje);
            Assert.True(inventario.Sucesso, inventario.Mensagem);
            Assert.Empty(Tabela.Linhas(inventario.Data, "Imagem"));
        }

        [Fact]
        public void UsoDoAplicativoPelosUsuarios()
        {
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            // Two syncs, at 08:00 and 12:00, with versions 2.8 and 2.12.
            foreach (var hora in new[] { 8, 12 })
                Cadastro.Salvar(new Sincronismo { IdUsuario = cena.Executor.Id, IdJsonRetorno = json.Id, VersaoApp = "2." + hora, NomeAparelho = "Moto", DataEnvio = hoje.AddHours(hora) });
            cena.Avaliacao(902, hoje.AddHours(9));
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var sincronismos = s.SelectRelatorioSincronismo(u, e, null, null, null, new[] { cena.Executor.Id }, hoje, hoje);
            Assert.True(sincronismos.Sucesso, sincronismos.Mensagem);
            // The expected order is send time, which is also save order. Sorted as text, "2.12"
            // would come before "2.8".
            Assert.Equal(new[] { "2.8 Moto", "2.12 Moto" }, Tabela.Linhas(sincronismos.Data, "VersaoApp", "NomeAparelho"));
            var uso = s.SelectRelatorioUsabilidade(u, e, null, null, null, null, hoje, hoje);
            Assert.True(uso.Sucesso, uso.Mensagem);
            // Rows are keyed by user name, so a repeated name would throw.
            var linhas = uso.Data.Tables[0].Rows.Cast<DataRow>().ToDictionary(r => (string)r["Usuario"], r => r["Sincronismos"] + " " + r["VersaoApp"] + " " + r["Avaliacoes"] + " " + r["Visitas"]);
            // The executor shows 2 syncs, version 2.12 from the later sync, 1 evaluation and 1
            // visit. The supervisor is listed with zeros and an empty version, hence the double
            // space.
            Assert.Equal(new[] { "2 2.12 1 1", "0  0 0" }, new[] { linhas[cena.Executor.Nome], linhas[cena.Supervisor.Nome] });
        }

        [Fact]
        public void FormulariosEditaveisDoUsuario()
        {
            // One editable form, dated today, with one question and one answer.
            var formulario = Cadastro.Salvar(new FormularioEditavel { Nome = "Auditoria", Descricao = "Loja", IdEmpresa = cena.Empresa.Id, IdCliente = cena.Cliente.Id, IdExecutor = cena.Executor.Id, IdAvaliador = cena.Supervisor.Id, DataRelatorio = hoje });
            var limpeza = Cadastro.Salvar(new QuestionarioEditavel { Nome = "Limpeza", IdFormularioEditavel = formulario.Id, Ordem = 1, Passo = "Área" });
            Cadastro.Salvar(new RespostaEditavel { Resposta = "Ok", Descricao = "Chão limpo", IdQuestionarioEditavel = limpeza.Id, Ordem = 1, IdStatus = 6301 });
            var s = Cena.Servico;

            var retorno = s.SelectRetornoFormularioEditavel(cena.Empresa.Id, cena.Supervisor.Id, hoje, hoje);
            Assert.True(retorno.Sucesso, retorno.Mensagem);
            var linha = Assert.Single(retorno.Data);
            // Status 6301 is expected to read Finalizado, and the question's Passo to appear as
            // Assunto.
            Assert.Equal(new[] { "Auditoria", "Área", "Limpeza", "Ok", "Finalizado", cena.Executor.Nome, cena.Cliente.Nome }, new[] { linha.TituloRelatorio, linha.Assunto, linha.Questionario, linha.Resposta, linha.Status, linha.Executor, linha.Cliente });
            // The form is dated today, so a range of tomorrow finds nothing.
            Assert.Empty(s.SelectRetornoFormularioEditavel(cena.Empresa.Id, cena.Supervisor.Id, hoje.AddDays(1), hoje.AddDays(1)).Data);
        }
    }
}
