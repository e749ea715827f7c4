/*
 * Checks the app's lead endpoints against three leads. One lead belongs to the user and has a
 * product interest, one belongs to another user with the same interest, and one belongs to the
 * user with no interest. The history rows give the user's lead one scheduled and one realized
 * activity, and give the other lead one scheduled activity. The same setup then checks the product
 * filter, the lead's history, the user's agenda and the three type lists.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The app's leads over JSON: the leads interested in a product (SelectLeadPorProdutoLead), a
    /// lead's history (SelectHistoricoLead), the user's scheduled activities (SelectHistoricoLeadAgenda)
    /// and the type lists (SelectTipoAtividadeLead, SelectTipoFaseLead, SelectTipoOrigemLead).
    /// </summary>
    [Collection("Servidor")]
    public class LeadTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public LeadTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsLeadsDoProdutoSeuHistoricoEAAgendaDoUsuario()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var outro = Cadastro.Usuario(empresa, "s");
            var fase = Cadastro.Salvar(new TipoFaseLead { Nome = Cadastro.Unico("Fase ") });
            var origem = Cadastro.Salvar(new TipoOrigemLead { Nome = Cadastro.Unico("Origem ") });
            var tipo = Cadastro.Salvar(new TipoAtividadeLead { Nome = Cadastro.Unico("Ligação "), Icone = "fone.png" });
            // A lead in this company with the given owner, the shared phase and the shared origin.
            // Cadastro.Unico keeps each lead's name apart.
            Func<int?, Lead> novo = dono => Cadastro.Salvar(new Lead { Nome = Cadastro.Unico("Lead "), Email = "l@x.com", IdEmpresa = empresa.Id, IdUsuario = dono, IdTipoFaseLead = fase.Id, IdTipoOrigemLead = origem.Id });
            var meu = novo(usuario.Id);
            var deOutro = novo(outro.Id);
            var semProduto = novo(usuario.Id);
            // A state and a city are created because the product below is saved with an IdCidade.
            var cidade = Cadastro.Salvar(new WellaNix.Global.Cidade { Nome = "Cidade", IdEstado = Cadastro.Salvar(new WellaNix.Global.Estado { Nome = "Estado", UF = "ZZ" }).Id });
            var produto = Cadastro.Salvar(new ProdutoLead { Descricao = "Casa", Codigo = "C1", IdEmpresa = empresa.Id, IdCidade = cidade.Id });
            // Only the user's lead and the other user's lead are interested in the product. The
            // third lead has no interest, so the product filter drops it.
            foreach (var lead in new[] { meu, deOutro })
                Cadastro.Salvar(new LeadProdutoInteresse { IdLead = lead.Id, IdProdutoLead = produto.Id });
            // A scheduled activity far in the future: 4 March 2030 at 09:15.
            Cadastro.Salvar(new HistoricoLead { IdLead = meu.Id, Descricao = "Ligar", IdTipoAtividadeLead = tipo.Id, DataAgendamento = new DateTime(2030, 3, 4, 9, 15, 0) });
            Cadastro.Salvar(new HistoricoLead { IdLead = meu.Id, Descricao = "Visitou", IdTipoAtividadeLead = tipo.Id, DataRealizacao = DateTime.Now });
            Cadastro.Salvar(new HistoricoLead { IdLead = deOutro.Id, Descricao = "Ligar também", IdTipoAtividadeLead = tipo.Id, DataAgendamento = DateTime.Now });

            // IdProdutoLead takes a comma-separated list, here 0 and the product. Only the user's
            // own interested lead comes back, since the other user's lead is filtered out by
            // owner.
            var leads = App.Lista("SelectLeadPorProdutoLead?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id + "&IdProdutoLead=0," + produto.Id);
            var lido = Assert.Single(leads);
            Assert.Equal(meu.Id, (int)lido["Id"]);
            Assert.Equal(fase.Nome, (string)lido["TipoFaseLead"]);
            Assert.Equal(origem.Nome, (string)lido["TipoOrigemLead"]);
            // Agenda is expected true because the lead has a scheduled activity.
            Assert.True((bool)lido["Agenda"]);
            // The lead and its realized activity are both dated today, so the days without
            // interaction are expected to be 0.
            Assert.Equal(0, (int)lido["DiasSemInteracao"]);

            var historico = App.Lista("SelectHistoricoLead?IdLead=" + meu.Id + "&IdUsuario=" + usuario.Id);
            // The realized activity is listed before the scheduled one. Only the first row is
            // flagged Realizado.
            Assert.Equal(new[] { "Visitou", "Ligar" }, App.Campo(historico, "Descricao"));
            Assert.True((bool)historico[0]["Realizado"]);
            // A scheduled date is expected in day/month/year form: 4 March 2030 gives
            // "04/03/2030".
            Assert.Equal("04/03/2030", (string)historico[1]["DataAgendamento"]);

            // The agenda takes only the scheduled activities of the user's leads. "Visitou" has no
            // schedule, and "Ligar também" belongs to the other user's lead.
            var agenda = Assert.Single(App.Lista("SelectHistoricoLeadAgenda?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id));
            // DataAgendamento is expected with the hour added, and the type's icon is expected
            // joined to the server's file base address.
            Assert.Equal(new[] { "Ligar", meu.Nome, tipo.Nome, "04/03/2030 09:15", "http://127.0.0.1:8080/arquivos/fone.png" },
                new[] { "Descricao", "Nome", "TipoAtividadeLead", "DataAgendamento", "IconeTipoAtividadeLead" }.Select(c => (string)agenda[c]));

            // Type lists are shared, so each check only looks for this test's type, phase or
            // origin. For the activity type, the icon must come back as a full address.
            Assert.Contains(App.Lista("SelectTipoAtividadeLead?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id), t => (int)t["Id"] == tipo.Id && (string)t["Icone"] == "http://127.0.0.1:8080/arquivos/fone.png");
            Assert.Contains(App.Lista("SelectTipoFaseLead?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id), t => (string)t["Nome"] == fase.Nome);
            Assert.Contains(App.Lista("SelectTipoOrigemLead?IdEmpresa=" + empresa.Id + "&IdUsuario=" + usuario.Id), t => (string)t["Nome"] == origem.Nome);
        }
    }
}
