/*
 * Covers leads over SOAP in three tests. The first includes a lead and finds it through SelectLead
 * with several filters. It then adds a second responsible, moves the lead to another phase and
 * reads it back by id. The second test includes the same lead twice. The third reads the product
 * search, the interest list and the history lists for a lead written straight to the database.
 * Some checks open the context directly to see stored columns that the replies do not carry.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Leads;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The leads of ServiceWebGlobal over SOAP: InsertUpdateLead (its JSON, ProcessoLead with the first
    /// responsible; a repeated lead is refused), SelectLead with its filters, SelectLeadPorId, SelectResponsavelLead,
    /// InsertResponsavelLead and UpdateFaseLead; the products of interest (SelectProdutoInteresseLead,
    /// InsertLeadProdutoInteresse, SelectLeadProdutoInteresse); the history (SelectHistoricoLead,
    /// SelectMapaHistoricoLead) and the type lists (SelectTipoFaseLead, SelectTipoOrigemLead, SelectTipoAtividadeLead).
    /// </summary>
    [Collection("Servidor")]
    public class LeadTests
    {
        public LeadTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Builds an inclusion DTO for the user's company, and usuario.IdEmpresa.Value throws if
        /// the user has none. Its Mensagem holds a br tag, and its Email starts with lead@, which
        /// the text filter below matches.
        /// </summary>
        static LeadDTO NovoLead(WellaNix.Usuarios.Usuario usuario, TipoFaseLead fase, TipoOrigemLead origem)
        {
            return new LeadDTO { Nome = Cadastro.Unico("Lead "), Email = "lead@exemplo.com", Telefone = "11999990000", Mensagem = "Quero<br>comprar", IdEmpresa = usuario.IdEmpresa.Value, IdUsuario = usuario.Id, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id };
        }

        [Fact]
        public void OLeadIncluidoPelaWebApareceNaListaComSeuResponsavelEMudaDeFase()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var outro = Cadastro.Usuario(empresa, "s");
            var fase = Cadastro.Salvar(new TipoFaseLead { Nome = Cadastro.Unico("Fase ") });
            var fechado = Cadastro.Salvar(new TipoFaseLead { Nome = Cadastro.Unico("Fase ") });
            var origem = Cadastro.Salvar(new TipoOrigemLead { Nome = Cadastro.Unico("Origem ") });
            var lead = NovoLead(usuario, fase, origem);
            var servico = Web.Servico;

            var incluido = servico.InsertUpdateLead(lead);

            Assert.True(incluido.Sucesso, incluido.Mensagem);
            Assert.Equal("Lead incluído com sucesso!", incluido.Mensagem);
            var hoje = DateTime.Today;
            // Filtered by the text lead@, the phase, the responsible user and today's range, the
            // list holds just this lead with its phase, origin and responsible names. The
            // responsible is the user who included it.
            var lido = Assert.Single(Web.Dados(servico.SelectLead(empresa.Id, usuario.Id, 301, "lead@", new[] { fase.Id }, null, new[] { usuario.Id }, null, null, hoje, hoje)));
            Assert.Equal(lead.Nome, lido.Nome);
            Assert.Equal(fase.Nome, lido.TipoFaseLead);
            Assert.Equal(origem.Nome, lido.TipoOrigemLead);
            Assert.Equal(usuario.Nome, lido.Responsavel);
            // For the other user, the same query finds nothing with 301 but finds the lead with
            // 305, so this argument changes which leads a user sees.
            Assert.Empty(Web.Dados(servico.SelectLead(empresa.Id, outro.Id, 301, null, null, null, null, null, null, hoje, hoje)));
            Assert.Single(Web.Dados(servico.SelectLead(empresa.Id, outro.Id, 305, null, null, null, null, null, null, hoje, hoje)));
            using (var contexto = new SydeRo.Context())
                Assert.NotNull(contexto.Lead.Find(lido.Id).IdJsonRetorno);

            // Added with Ordem 2, the new responsible comes after the including user in
            // SelectResponsavelLead.
            Assert.True(servico.InsertResponsavelLead(new ResponsavelLeadDTO { IdLead = lido.Id, IdResponsavel = outro.Id, Ordem = 2 }).Sucesso);
            Assert.Equal(new[] { usuario.Id, outro.Id }, Web.Dados(servico.SelectResponsavelLead(lido.Id)).Select(r => r.IdResponsavel));
            // Moves the lead to the fechado phase. The Mensagem sent with a br tag comes back from
            // SelectLeadPorId as Fechou negócio, with the tag turned into a space.
            var fases = servico.UpdateFaseLead(new LeadDTO { Id = lido.Id, Nome = lead.Nome, Email = lead.Email, Telefone = "0", Mensagem = "Fechou<br>negócio", IdTipoFaseLead = fechado.Id });

            Assert.Equal("Lead alterado com sucesso!", fases.Mensagem);
            // Id 0 finds no lead, and the reply carries the error message.
            Assert.Equal("Ocorreu um erro ao atualizar o lead", servico.UpdateFaseLead(new LeadDTO { Id = 0, IdTipoFaseLead = fechado.Id }).Mensagem);
            var porId = Web.Dados(servico.SelectLeadPorId(lido.Id));
            Assert.Equal(fechado.Nome, porId.TipoFaseLead);
            Assert.Equal("Fechou negócio", porId.Mensagem);
            // Only the two phases of this test are kept from the list, and they come back in the
            // order they were saved.
            Assert.Equal(new[] { fase.Id, fechado.Id }, Web.Dados(servico.SelectTipoFaseLead(empresa.Id)).Select(f => f.Id).Where(id => id == fase.Id || id == fechado.Id));
            Assert.Contains(Web.Dados(servico.SelectTipoOrigemLead(empresa.Id)), o => o.Nome == origem.Nome);
        }

        [Fact]
        public void OLeadRepetidoNaEmpresaNaoEIncluido()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var lead = NovoLead(usuario, Cadastro.Salvar(new TipoFaseLead { Nome = "Fase" }), Cadastro.Salvar(new TipoOrigemLead { Nome = "Origem" }));
            var servico = Web.Servico;
            Assert.True(servico.InsertUpdateLead(lead).Sucesso);

            // The same DTO, with the same name and company, is sent again.
            var repetido = servico.InsertUpdateLead(lead);

            Assert.False(repetido.Sucesso);
            Assert.Equal("Lead já cadastrado! Verifique com o seu gestor que ação tomar.", repetido.Mensagem);
            using (var contexto = new SydeRo.Context())
                Assert.Equal(1, contexto.Lead.Count(l => l.Nome == lead.Nome));
        }

        [Fact]
        public void OProdutoDeInteresseEOHistoricoDoLeadVoltamNasSuasListas()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            var empresa = usuario.IdEmpresa.Value;
            // The lead is written directly, so no responsible and no JSON are made for it.
            var lead = Cadastro.Salvar(new Lead { Nome = "Lead", IdEmpresa = empresa, IdTipoFaseLead = Cadastro.Salvar(new TipoFaseLead { Nome = "Fase" }).Id, IdTipoOrigemLead = Cadastro.Salvar(new TipoOrigemLead { Nome = "Origem" }).Id });
            var estado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Estado Teste", UF = "ZL" });
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = Cadastro.Unico("Cidade "), IdEstado = estado.Id });
            var produto = Cadastro.Salvar(new ProdutoLead { Descricao = Cadastro.Unico("Apartamento "), Codigo = "AP1", Preco = 350000m, IdEmpresa = empresa, IdCidade = cidade.Id, Logradouro = "Rua B" });
            var tipo = Cadastro.Salvar(new TipoAtividadeLead { Nome = Cadastro.Unico("Visita "), Icone = "visita.png" });
            Cadastro.Salvar(new HistoricoLead { IdLead = lead.Id, Descricao = "Visitou", IdTipoAtividadeLead = tipo.Id, DataRealizacao = new DateTime(2021, 5, 4, 14, 30, 0), Latitude = -23.5, Longitude = -46.6, GPS = true });
            Cadastro.Salvar(new HistoricoLead { IdLead = lead.Id, Descricao = "Ligar", IdTipoAtividadeLead = tipo.Id, DataAgendamento = new DateTime(2000, 1, 2, 9, 0, 0) });
            var servico = Web.Servico;

            // Searching the company's products with AP finds the one product, and its id comes in
            // the Id column.
            var oferta = Assert.Single(Web.Linhas(servico.SelectProdutoInteresseLead(empresa, "AP")));
            Assert.Equal(produto.Id, (int)oferta["Id"]);
            Assert.True(servico.InsertLeadProdutoInteresse(new InsertLeadProdutoInteresseDTO { IdLead = lead.Id, IdProdutoLead = produto.Id, IdUsuario = usuario.Id }).Sucesso);
            var interesse = Assert.Single(Web.Dados(servico.SelectLeadProdutoInteresse(lead.Id)));
            Assert.Equal(produto.Descricao, interesse.Descricao);
            Assert.Equal(350000m, interesse.Preco);
            // The interest row joins the product with its city and the city's state, which gives
            // the city name and ZL.
            Assert.Equal(cidade.Nome, interesse.Cidade);
            Assert.Equal("ZL", interesse.UF);

            var historico = Web.Dados(servico.SelectHistoricoLead(lead.Id));
            // Ligar, scheduled long ago and never done, comes first and is flagged as late,
            // scheduled and not done. Its schedule date is formatted as day/month/year, and the
            // done entry's time as hours:minutes, here 14:30.
            Assert.Equal(new[] { "Ligar", "Visitou" }, historico.Select(h => h.Descricao));
            Assert.True(historico[0].Atrasado && historico[0].Agendado && !historico[0].Realizado);
            Assert.Equal("02/01/2000", historico[0].DataAgendamento);
            Assert.Equal("14:30", historico[1].HoraRealizacao);
            // The stored icon file name comes back prefixed with the file address of the local
            // server.
            Assert.Equal("http://127.0.0.1:8080/arquivos/visita.png", historico[1].IconeTipoAtividadeLead);
            // Only Visitou has coordinates, so the map holds one point, at that entry's latitude.
            var mapa = Assert.Single(Web.Dados(servico.SelectMapaHistoricoLead(lead.Id)));
            Assert.Equal(-23.5, mapa.Latitude);
            // The activity type list returns the icon with the same prefix.
            Assert.Contains(Web.Dados(servico.SelectTipoAtividadeLead(empresa)), t => t.Id == tipo.Id && t.Icone == "http://127.0.0.1:8080/arquivos/visita.png");
        }
    }
}
