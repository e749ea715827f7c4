/*
 * Checks the app's lead queries for one user. The test saves the user's lead with its phase and
 * origin, two activities, a file and a product of interest. It also saves a second lead owned by a
 * subordinate and two lead products in a city. Each query is then read, and the test compares the
 * derived fields: the origin icon, the agenda flag, the days without interaction, the file
 * extension, and the city and state of products. It also checks that the text search narrows the
 * products from two to one.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Leads in the app: the user's leads with phase, origin and activity, their files and products
    /// of interest, the lead products searched by text and their files (LeadBusiness, LeadRepositorio and their
    /// procedures). Another user's lead doesn't show.
    /// </summary>
    [Collection("Servidor")]
    public class LeadTests
    {
        /// <summary>
        /// Receives the collection's shared fixture without keeping it.
        /// </summary>
        public LeadTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsLeadsDoUsuarioOsProdutosEOsArquivos()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            var fase = Cadastro.Salvar(new TipoFaseLead { Nome = "Contato" });
            // The origin's own IdTipoOrigemLead, 7503, is what the icon is built from, not the
            // row's Id.
            var origem = Cadastro.Salvar(new TipoOrigemLead { Nome = "Site", IdTipoOrigemLead = 7503 });
            var lead = Cadastro.Salvar(new Lead { Nome = "Marcos", Telefone = "1199", Email = "m@x.com", IdEmpresa = empresa, IdUsuario = usuario.Id, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id, GUID = Guid.NewGuid().ToString() });
            // The lead of another user in the same company. Assert.Single on SelectLead passes
            // only if it is left out.
            Cadastro.Salvar(new Lead { Nome = "Alheio", IdEmpresa = empresa, IdUsuario = App.Subordinado(usuario, "Outro").Id, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id });
            var atividade = Cadastro.Salvar(new TipoAtividadeLead { Nome = "Ligação" });
            Cadastro.Salvar(new HistoricoLead { IdLead = lead.Id, IdTipoAtividadeLead = atividade.Id, DataRealizacao = DateTime.Today.AddDays(-3) });
            // Besides the activity done three days ago, one activity is scheduled two days ahead
            // and not yet done.
            Cadastro.Salvar(new HistoricoLead { IdLead = lead.Id, IdTipoAtividadeLead = atividade.Id, DataAgendamento = DateTime.Today.AddDays(2) });
            var arquivo = Cadastro.Salvar(new LeadArquivo { IdLead = lead.Id, IdUsuario = usuario.Id, Arquivo = "proposta.pdf", GUID = Guid.NewGuid().ToString() });
            var cidade = Cadastro.Salvar(new Cidade { Nome = "Santos", IdEstado = Cadastro.Salvar(new Estado { Nome = "São Paulo", UF = "SP" }).Id });
            var apartamento = Cadastro.Salvar(new ProdutoLead { Descricao = "Apartamento 2 quartos", Codigo = "AP2", Preco = 350000, IdEmpresa = empresa, IdCidade = cidade.Id, Bairro = "Gonzaga", MostraEndereco = true });
            // A second product with no address flag. It only shows when no Busca is given.
            Cadastro.Salvar(new ProdutoLead { Descricao = "Casa térrea", Codigo = "CT1", Preco = 500000, IdEmpresa = empresa, IdCidade = cidade.Id });
            Cadastro.Salvar(new LeadProdutoInteresse { IdLead = lead.Id, IdProdutoLead = apartamento.Id });
            var planta = Cadastro.Salvar(new ProdutoLeadArquivo { IdProdutoLead = apartamento.Id, IdUsuario = usuario.Id, Arquivo = "planta.jpg", Observacao = "Planta" });
            var id = "?IdEmpresa=" + empresa + "&IdUsuario=" + usuario.Id;

            var lido = Assert.Single(App.Lista("SelectLead" + id));
            Assert.Equal(lead.Id, (int)lido["Id"]);
            Assert.Equal("Contato", (string)lido["TipoFaseLead"]);
            Assert.Equal("Site", (string)lido["TipoOrigemLead"]);
            // The icon URL ends with the origin's 7503 followed by ".png".
            Assert.EndsWith("7503.png", (string)lido["IconeTipoOrigemLead"]);
            Assert.True((bool)lido["Agenda"]);
            // Agenda is true and DiasSemInteracao is 3, matching the activity done three days ago.
            // The activity scheduled in two days does not reset the count.
            Assert.Equal(3, (int)lido["DiasSemInteracao"]);
            // DataReferencia is today, written as dd/MM/yyyy.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), (string)lido["DataReferencia"]);

            lido = Assert.Single(App.Lista("SelectLeadArquivo?IdLead=" + lead.Id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(arquivo.Id, (int)lido["Id"]);
            Assert.Equal("proposta.pdf", (string)lido["Nome"]);
            Assert.EndsWith("proposta.pdf", (string)lido["Arquivo"]);
            // Nome is the stored file name and Arquivo ends with it. Extensao is the part after
            // the dot: "proposta.pdf" gives "pdf".
            Assert.Equal("pdf", (string)lido["Extensao"]);
            Assert.Equal(usuario.Nome, (string)lido["Usuario"]);

            lido = Assert.Single(App.Lista("SelectLeadProdutoInteresse?IdLead=" + lead.Id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(apartamento.Id, (int)lido["IdProdutoLead"]);
            // The product of interest carries the product's Bairro.
            Assert.Equal("Gonzaga", (string)lido["Bairro"]);

            // Busca=AP2 matches the apartment's code, so only that product comes back. Its city
            // and state names are resolved from IdCidade and the city's IdEstado.
            lido = Assert.Single(App.Lista("SelectProdutoLead" + id + "&Busca=AP2"));
            Assert.Equal(apartamento.Id, (int)lido["Id"]);
            Assert.Equal(350000m, (decimal)lido["Preco"]);
            Assert.Equal("Santos", (string)lido["Cidade"]);
            Assert.Equal("SP", (string)lido["UF"]);
            Assert.True((bool)lido["MostraEndereco"]);
            // With no Busca, both lead products of the company are returned.
            Assert.Equal(2, App.Lista("SelectProdutoLead" + id).Count);

            lido = Assert.Single(App.Lista("SelectProdutoLeadArquivo?IdProdutoLead=" + apartamento.Id + "&IdUsuario=" + usuario.Id));
            Assert.Equal(planta.Id, (int)lido["Id"]);
            // Extension derived the same way: "planta.jpg" gives "jpg".
            Assert.Equal("jpg", (string)lido["Extensao"]);
            Assert.Equal("Planta", (string)lido["Observacao"]);
        }
    }
}
