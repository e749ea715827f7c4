/*
 * Checks the manager's dashboard over a subordinate's day. Two wallet clients are put on the same
 * agenda for today, and one is then visited through an answer, so only the other remains pending.
 * Two justifications are saved on that agenda: one with an approvable status for the pending
 * client and one with another status. An image is also saved for the agenda. Only the first
 * justification must come back to approve, carrying that image.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The manager's attendance dashboard: the team's scheduled visits still without a check-in,
    /// per user, and the pending justifications to approve (RelatorioBusiness,
    /// RelatorioRepositorio and their procedures). A visit done and an approved justification
    /// drop out.
    /// </summary>
    [Collection("Servidor")]
    public class DashboardAtendimentoTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create the Servidor collection's shared ServidorFixture
        /// first; it is not kept.
        /// </summary>
        public DashboardAtendimentoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsVisitasPendentesEAsJustificativasAAprovarDaEquipe()
        {
            var gestor = App.UsuarioComCargo(out var cargo);
            var promotor = App.Subordinado(gestor, "Bia");
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = promotor.Id, DataReferencia = DateTime.Today, IdTipoFuncionalidade = 910 });
            var pendente = App.ClienteDaCarteira(promotor, "Bar do Zé");
            var visitado = App.ClienteDaCarteira(promotor, "Empório");
            // Each client's wallet link is looked up and attached to the agenda within one
            // context, saving once per client.
            using (var contexto = new SydeRo.Context())
                foreach (var cliente in new[] { pendente, visitado })
                {
                    var carteira = contexto.Set<UsuarioCliente>().Single(u => u.IdCliente == cliente.Id);
                    contexto.Set<UsuarioClienteAgenda>().Add(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, IdTipoAgendaRoteiro = 8800, Ativo = true, DataInclusao = DateTime.Now });
                    contexto.SaveChanges();
                }
            // An answer for the second client on a new form question counts as its visit.
            App.Resposta(promotor, App.Questionario(App.FormularioDoCargo(cargo, "Visita"), "Foto", 1), visitado, null, DateTime.Now);
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = "Loja fechada", IdEmpresa = cargo.IdEmpresa });
            // Both justifications reference this one JSON row.
            var json = App.Json();
            var justificativa = Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = promotor.Id, IdCliente = pendente.Id, Justificativa = "Feriado local", IdTipoAgendaJustificativa = tipo.Id, IdStatus = 6400, IdJsonRetorno = json.Id });
            // Different status from the first; it must not be listed for approval.
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agenda.Id, IdUsuario = promotor.Id, IdCliente = visitado.Id, Justificativa = "Aprovada", IdTipoAgendaJustificativa = tipo.Id, IdStatus = 6402, IdJsonRetorno = json.Id });
            // The image is tied to the agenda, not to a justification, yet comes back on the
            // justification row.
            Cadastro.Salvar(new AgendaJustificativaImagem { IdAgenda = agenda.Id, Imagem = "porta.jpg", GUID = Guid.NewGuid().ToString() });
            // Yesterday to today for the manager; the same string serves both queries.
            var periodo = "?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + gestor.Id + "&DataInicio=" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "&DataTermino=" + DateTime.Today.ToString("yyyy-MM-dd");

            var usuario = (JObject)Assert.Single(App.Lista("SelectUsuarioClienteAgendaEfetividade" + periodo));
            Assert.Equal(promotor.Id, (int)usuario["IdUsuario"]);
            // One pending visit: the visited client has dropped out.
            Assert.Equal(1, (int)usuario["QtdeAgenda"]);
            var visita = Assert.Single((JArray)usuario["ListaUsuarioClienteAgendaEfetividadeDetalheDTO"]);
            Assert.Equal(pendente.Id, (int)visita["IdCliente"]);
            Assert.Equal(agenda.Id, (int)visita["IdAgenda"]);
            // The reference date is returned formatted as dd/MM/yyyy.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), (string)visita["DataReferencia"]);

            var lida = Assert.Single(App.Lista("SelectAprovarAgendaJustificativa" + periodo));
            Assert.Equal(justificativa.Id, (int)lida["Id"]);
            Assert.Equal(promotor.Nome, (string)lida["Usuario"]);
            Assert.Equal("Bar do Zé", (string)lida["Cliente"]);
            Assert.Equal("Loja fechada", (string)lida["TipoAgendaJustificativa"]);
            Assert.Equal("Feriado local", (string)lida["Justificativa"]);
            Assert.Equal("porta.jpg", (string)lida["Imagem"]);
        }
    }
}
