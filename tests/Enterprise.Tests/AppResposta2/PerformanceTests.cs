/*
 * Builds a supervisor with one promoter, plans visits and records a check-in through the Visitas
 * helper, then checks the day's performance lists and details for both users. The second test
 * saves an action plan, a goal apuration and a two-store wallet with one visit, and reads them per
 * user and per month.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The day's performance in the app: the stores planned and visited by the user
    /// (SelectPerformanceUsuarioEmpresa) and by the user's team (SelectPerformanceHierarquiaEmpresa),
    /// the stores with their check-in times and evaluations (SelectPerformanceUsuarioDetalhe, "Não há
    /// detalhes" on a day without any); the action plans (SelectPlanoAcao), the goal apurations of the
    /// month (SelectMetaApuracao) and the wallet's clients that count toward the goals (SelectMetaClientes).
    /// </summary>
    [Collection("Servidor")]
    public class PerformanceTests
    {
        public PerformanceTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsLojasPlanejadasEVisitadasNoDia()
        {
            var v = new Visitas();
            var supervisor = v.Usuario();
            var promotor = v.Usuario(EnumTipoCargo.Promotor, supervisor);
            var hoje = DateTime.Today;
            var visitada = v.Cliente();
            var pendente = v.Cliente();
            v.Planejar(promotor, visitada, hoje);
            v.Planejar(promotor, pendente, hoje);
            // The visit starts at 09:00 and lasts 30 minutes, which the detail read shows as
            // check-in 09:00 and check-out 09:30. The nota of 8 comes back as 8.00.
            v.Visitar(promotor, visitada, hoje.AddHours(9), 30, nota: 8);
            string dia = "&DataReferencia=" + hoje.ToString("yyyy-MM-dd");

            // The promoter's own read and the supervisor's team read must both return just the
            // promoter's row, with the same values.
            foreach (var caminho in new[] { "SelectPerformanceUsuarioEmpresa?IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + promotor.Id, "SelectPerformanceHierarquiaEmpresa?IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + supervisor.Id })
            {
                var lido = Assert.Single(App.Lista(caminho + dia));
                // One of the two planned stores is still unvisited, so CheckInPendente is True,
                // and Performance is expected to be False for this day.
                Assert.Equal(new[] { promotor.Id.ToString(), "False", "True", ((int)EnumTipoCargo.Promotor).ToString() }, new[] { "IdUsuario", "Performance", "CheckInPendente", "IdTipoCargo" }.Select(c => (string)lido[c]));
                Assert.Equal(new[] { "Previsto 2", "Realizado 1" }, lido["ListaRelatorioDetalhePesquisaIndicadorDTO"].Select(i => i["Indicador"] + " " + i["Valor"]));
            }

            // Rows are sorted by store Id because the assertion expects the visited store, created
            // first, before the pending one.
            var detalhe = App.Lista("SelectPerformanceUsuarioDetalhe?IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + promotor.Id + dia).OrderBy(d => (int)d["IdCliente"]).ToArray();
            // The pending store has no check-in or check-out, so its line ends in two spaces.
            Assert.Equal(new[] { visitada.Nome + " 09:00 09:30", pendente.Nome + "  " }, detalhe.Select(d => d["Cliente"] + " " + d["CheckIn"] + " " + d["CheckOut"]));
            Assert.Equal(new[] { "Pesquisa 8.00" }, detalhe[0]["ListaSelectPerformanceUsuarioDetalheClienteDTO"].Select(i => i["Titulo"] + " " + i["Indicador"]));
            Assert.Empty(detalhe[1]["ListaSelectPerformanceUsuarioDetalheClienteDTO"]);
            // The supervisor made no visits of their own, so the detail read answers with a
            // message instead of rows.
            var vazio = App.Ler("SelectPerformanceUsuarioDetalhe?IdEmpresa=" + v.Empresa.Id + "&IdUsuario=" + supervisor.Id + dia);
            Assert.Equal("Não há detalhes", (string)vazio["Mensagem"]);
        }

        [Fact]
        public void PlanosDeAcaoApuracoesEClientesDaMeta()
        {
            var v = new Visitas();
            var supervisor = v.Usuario();
            // The promoter is placed under the supervisor, which lets the goal apuration below be
            // read through the supervisor.
            var promotor = v.Usuario(null, supervisor);
            Cadastro.Salvar(new PlanoAcao { Descricao = "Melhorar exposição", DataLimite = new DateTime(2030, 5, 6), Status = 6300, IdUsuario = supervisor.Id, IdUsuarioSubordinado = promotor.Id, GUID = "p" });
            Cadastro.Salvar(new MetaApuracao { IdUsuario = promotor.Id, IdEmpresa = v.Empresa.Id, IdFilial = v.Filial.Id, Objetivo = "100", Faturamento = "80", Total = "90" });
            var carteira = new[] { v.Cliente(), v.Cliente() };
            foreach (var cliente in carteira)
                Cadastro.Salvar(new WellaNix.Usuarios.UsuarioCliente { IdUsuario = promotor.Id, IdCliente = cliente.Id });
            v.Visitar(promotor, carteira[1], DateTime.Today, 10);

            var plano = Assert.Single(App.Lista("SelectPlanoAcao?IdUsuario=" + promotor.Id));
            // The plan is read by the subordinate, yet IdUsuario comes back as the supervisor who
            // owns it. The limit date is formatted dd/MM/yyyy.
            Assert.Equal(new[] { "Melhorar exposição", "06/05/2030", supervisor.Id.ToString() }, new[] { "Descricao", "DataLimite", "IdUsuario" }.Select(c => (string)plano[c]));

            var apuracao = Assert.Single(App.Lista("SelectMetaApuracao?IdUsuario=" + supervisor.Id + "&DataReferencia=" + DateTime.Today.ToString("yyyy-MM-dd")));
            Assert.Equal(new[] { v.Filial.Nome, promotor.Nome, "100", "80", "90", DateTime.Today.ToString("dd/MM/yyyy") }, new[] { "Filial", "Usuario", "Objetivo", "Faturamento", "Total", "DataReferencia" }.Select(c => (string)apuracao[c]));
            // A month back, the same supervisor gets nothing, so the apuration is tied to the
            // month of DataReferencia.
            Assert.Empty(App.Lista("SelectMetaApuracao?IdUsuario=" + supervisor.Id + "&DataReferencia=" + DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd")));

            var clientes = App.Lista("SelectMetaClientes?IdUsuario=" + promotor.Id);
            // Both wallet stores come back, with FiltroMeta True only for carteira[1], the visited
            // one. Sorting both sides removes any dependence on order.
            Assert.Equal(carteira.Select(c => c.Id + " " + (c == carteira[1])), clientes.Select(c => c["IdCliente"] + " " + c["FiltroMeta"]).OrderBy(s => s));
        }
    }
}
