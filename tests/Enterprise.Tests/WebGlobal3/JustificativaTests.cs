/*
 * Checks two kinds of agenda justification over SOAP: one for a client visit and one for a task of
 * a facilities schedule. Each test builds the chain the justification hangs on: the client, the
 * user's portfolio or schedule task, the day's Agenda and the entry on it. It then saves a pending
 * justification, finds it through the filtered lists or the report, approves or rejects it, and
 * reads the new status back. The status numbers read back as text: 6400 as Pendente, 6402 as
 * Aprovado and 6401 as Reprovado.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Global;
using WellaNix.Global;
using WellaNix.ServicosFacilities;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The justifications of ServiceWebGlobal over SOAP: SelectTipoAgendaJustificativa; for client visits
    /// SalvarAgendaJustificativa, SelectJustificativaAprovacao (filters), SelectJustificativaAprovacaoExportacao,
    /// RelatorioAgendaJustificativa, AprovarReprovarAgendaJustificativa and SelectJustificativaAprovacaoPorId; for
    /// schedule tasks SalvarAgendaCronogramaJustificativa, AprovarReprovarAgendaCronogramaJustificativa,
    /// RelatorioAgendaCronogramaJustificativa and SelectComboCronograma.
    /// </summary>
    [Collection("Servidor")]
    public class JustificativaTests
    {
        public JustificativaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// One fixed day serves as the agenda's DataReferencia and as both start and end of every
        /// query range, so the one-day window always holds the test's entries.
        /// </summary>
        static readonly DateTime Dia = new DateTime(2021, 8, 2);

        [Fact]
        public void AJustificativaDaVisitaEGravadaListadaEAprovada()
        {
            var empresa = Cadastro.Empresa();
            var promotor = Cadastro.Usuario(empresa, "s");
            var gerente = Cadastro.Usuario(empresa, "s");
            var cliente = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Mercado", IdEmpresa = empresa.Id });
            var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = promotor.Id, IdCliente = cliente.Id });
            var agenda = Cadastro.Salvar(new Agenda { DataReferencia = Dia, IdUsuario = promotor.Id, IdTipoFuncionalidade = 910 });
            // The visit ties the promotor's portfolio row to the day's agenda; its id is what
            // SalvarAgendaJustificativa receives.
            var visita = Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, OrdemVisita = 1, IdTipoAgendaRoteiro = 8801 });
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = empresa.Id });
            var servico = Web.Servico;

            Assert.Contains(Web.Dados(servico.SelectTipoAgendaJustificativa(empresa.Id)), t => t.Id == tipo.Id);
            Assert.True(servico.SalvarAgendaJustificativa(visita.Id, empresa.Id, promotor.Id, new AgendaJustificativaDTO { Justificativa = "Loja fechada", IdTipoAgendaJustificativa = tipo.Id, IdStatus = 6400 }).Sucesso);
            // Filtered by promotor, client and status 6400, the list holds only the new
            // justification, which carries the client name, the type name and the status text.
            var lida = Assert.Single(Web.Dados(servico.SelectJustificativaAprovacao(empresa.Id, gerente.Id, new[] { promotor.Id }, new[] { cliente.Id }, null, null, new[] { 6400 }, Dia, Dia)));
            Assert.Equal("Mercado", lida.Cliente);
            Assert.Equal(tipo.Nome, lida.TipoAgendaJustificativa);
            Assert.Equal("Pendente", lida.Status);
            // Asking only for status 6402 leaves the still pending justification out.
            Assert.Empty(Web.Dados(servico.SelectJustificativaAprovacao(empresa.Id, gerente.Id, null, null, null, null, new[] { 6402 }, Dia, Dia)));
            // With every filter null the export still finds the row, and its Justificativa column
            // holds the text that was sent.
            Assert.Equal("Loja fechada", Assert.Single(Web.Linhas(servico.SelectJustificativaAprovacaoExportacao(empresa.Id, gerente.Id, null, null, null, null, null, Dia, Dia)))["Justificativa"]);

            // The row read from the list is reused as the input of the approval, with the new
            // status, the approver and the approver's note set on it.
            lida.IdStatus = 6402;
            lida.IdUsuarioAprovador = gerente.Id;
            lida.JustificativaAprovador = "Ok";
            Assert.Equal("Aprovado com sucesso!", servico.AprovarReprovarAgendaJustificativa(empresa.Id, gerente.Id, lida).Mensagem);
            // Read again by id, the row shows status Aprovado and the approver's name.
            var aprovada = Web.Dados(servico.SelectJustificativaAprovacaoPorId(empresa.Id, gerente.Id, lida.Id));
            Assert.Equal("Aprovado", aprovada.Status);
            Assert.Equal(gerente.Nome, aprovada.UsuarioAprovador);
            Assert.Equal("Aprovado", Assert.Single(Web.Linhas(servico.RelatorioAgendaJustificativa(empresa.Id, gerente.Id, null, null, null, null, null, Dia, Dia)))["Status"]);
        }

        [Fact]
        public void AJustificativaDaTarefaDoCronogramaEGravadaAprovadaENoRelatorio()
        {
            var empresa = Cadastro.Empresa();
            var executor = Cadastro.Usuario(empresa, "s");
            var local = Cadastro.Salvar(new WellaNix.Clientes.Cliente { Nome = "Prédio", IdEmpresa = empresa.Id });
            var cronograma = Cadastro.Salvar(new FacilitiesCronograma { Nome = Cadastro.Unico("Limpeza "), IdCliente = local.Id, IdEmpresa = empresa.Id });
            var tarefa = Cadastro.Salvar(new FacilitiesCronogramaTarefas { IdFacilitiesCronograma = cronograma.Id, Descricao = "Hall" });
            var agenda = Cadastro.Salvar(new Agenda { DataReferencia = Dia, IdUsuario = executor.Id, IdTipoFuncionalidade = 910 });
            var naAgenda = Cadastro.Salvar(new FacilitiesCronogramaTarefasAgenda { IdFacilitiesCronogramaTarefas = tarefa.Id, IdAgenda = agenda.Id, Ordem = 1, IdTipoAgendaRoteiro = 8801 });
            // This justification type is saved with no company set.
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "Falta de material" });
            var servico = Web.Servico;

            Assert.Equal(cronograma.Id, Assert.Single(Web.Dados(servico.SelectComboCronograma(empresa.Id))).Id);
            Assert.True(servico.SalvarAgendaCronogramaJustificativa(naAgenda.Id, empresa.Id, executor.Id, new AgendaFacilitiesCronogramaTarefasJustificativaDTO { Justificativa = "Sem produto", IdTipoAgendaJustificativa = tipo.Id, IdStatus = 6400 }).Sucesso);
            // The report takes the local ids as strings. Filtered by executor and local, its
            // single row names the task, the place and the Pendente status.
            var linha = Assert.Single(Web.Linhas(servico.RelatorioAgendaCronogramaJustificativa(empresa.Id, 0, new[] { executor.Id }, new[] { local.Id.ToString() }, null, null, null, Dia, Dia)));
            Assert.Equal("Hall", linha["Tarefa"]);
            Assert.Equal("Prédio", linha["Local"]);
            Assert.Equal("Pendente", linha["Status"]);

            // Status 6401 is sent together with the id taken from the report row.
            Assert.Equal("Aprovado com sucesso!", servico.AprovarReprovarAgendaCronogramaJustificativa(empresa.Id, executor.Id, new AgendaFacilitiesCronogramaTarefasJustificativaDTO { Id = (int)linha["Id"], IdStatus = 6401, IdUsuarioAprovador = executor.Id, JustificativaAprovador = "Não" }).Mensagem);
            // With user 0 and all filters null the report still returns the row, now with status
            // Reprovado.
            Assert.Equal("Reprovado", Assert.Single(Web.Linhas(servico.RelatorioAgendaCronogramaJustificativa(empresa.Id, 0, null, null, null, null, null, Dia, Dia)))["Status"]);
        }
    }
}
