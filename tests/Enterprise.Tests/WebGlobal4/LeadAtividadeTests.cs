/*
 * Exercises one lead's activity from scheduling to completion against the shared SOAP service,
 * then switches off the lead's product interest and responsible user. Fixture rows are written
 * directly through Cadastro, the service is reached through Web.Servico, and every result is
 * checked by rereading the row with Web.Ler. The steps must run in this order because each one
 * reuses the activity id that the insert returned.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Leads;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The lead activities of ServiceWebGlobal over SOAP: InsertHistoricoLead (its JSON kept first), UpdateHistoricoLead
    /// (the note appended, the activity done where the user stands; an unknown activity fails),
    /// RemoveLeadProdutoInteresse and UpdateStatusResponsavelLead (their toggles).
    /// </summary>
    [Collection("Servidor")]
    public class LeadAtividadeTests
    {
        /// <summary>
        /// xUnit injects the ServidorFixture shared by the Servidor collection, which ties this
        /// class to that one shared instance.
        /// </summary>
        public LeadAtividadeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AAtividadeAgendadaEConcluidaComANotaEOInteresseEOResponsavelSaemDoLead()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var empresa = usuario.IdEmpresa.Value;
            var lead = Cadastro.Salvar(new Lead { Nome = "Lead", IdEmpresa = empresa, IdTipoFaseLead = Cadastro.Salvar(new TipoFaseLead { Nome = "Fase" }).Id, IdTipoOrigemLead = Cadastro.Salvar(new TipoOrigemLead { Nome = "Origem" }).Id });
            var tipo = Cadastro.Salvar(new TipoAtividadeLead { Nome = "Visita", Icone = "v.png" });
            var produto = Cadastro.Salvar(new ProdutoLead { Descricao = "Casa", Codigo = "C1", Preco = 1m, IdEmpresa = empresa, IdCidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "C", IdEstado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "E", UF = "ZM" }).Id }).Id, Logradouro = "R" });
            var interesse = Cadastro.Salvar(new LeadProdutoInteresse { IdLead = lead.Id, IdProdutoLead = produto.Id });
            var responsavel = Cadastro.Salvar(new ResponsavelLead { IdLead = lead.Id, IdResponsavel = usuario.Id, Nome = usuario.Nome, Ordem = 1 });
            var servico = Web.Servico;

            var incluida = servico.InsertHistoricoLead(new HistoricoLeadDTO { IdLead = lead.Id, Descricao = "Visitar", IdTipoAtividadeLead = tipo.Id, DataAgendamento = "10/05/2021 09:30", IdUsuario = usuario.Id });

            Assert.Equal("Atividade incluída com sucesso!", incluida.Mensagem);
            // The insert returns the new activity's id in Data, and the update and the rereads
            // below depend on it.
            var id = Convert.ToInt32(incluida.Data);
            var agendada = Web.Ler<HistoricoLead>(id);
            // The date string is read day first, so "10/05/2021 09:30" becomes 10 May 2021 at
            // 09:30, with no completion date yet.
            Assert.Equal(new DateTime(2021, 5, 10, 9, 30, 0), agendada.DataAgendamento);
            Assert.Null(agendada.DataRealizacao);
            Assert.NotNull(agendada.IdJsonRetorno);

            Assert.Equal("Atividade concluída com sucesso!", servico.UpdateHistoricoLead(id, usuario.Id, "Gostou", -23.5, -46.6, true).Mensagem);
            var concluida = Web.Ler<HistoricoLead>(id);
            // The note passed on completion is joined to the stored description with " - ", so
            // "Visitar" plus "Gostou" becomes "Visitar - Gostou".
            Assert.Equal("Visitar - Gostou", concluida.Descricao);
            Assert.Equal(-46.6, concluida.Longitude);
            Assert.NotNull(concluida.DataRealizacao);
            // Id 0 matches no activity, so the update reports failure through Sucesso instead of
            // letting an exception reach the test.
            Assert.False(servico.UpdateHistoricoLead(0, usuario.Id, "x", 0, 0, false).Sucesso);

            Assert.Equal("O interesse foi removido com sucesso", servico.RemoveLeadProdutoInteresse(interesse.Id, usuario.Id).Mensagem);
            Assert.Equal("Responsável removido com sucesso!", servico.UpdateStatusResponsavelLead(responsavel.Id, usuario.Id).Mensagem);
            // Both removals only clear Ativo, so the rows can still be read afterwards.
            Assert.False(Web.Ler<LeadProdutoInteresse>(interesse.Id).Ativo);
            Assert.False(Web.Ler<ResponsavelLead>(responsavel.Id).Ativo);
        }
    }
}
