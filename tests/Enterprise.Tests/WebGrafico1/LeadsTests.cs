/*
 * Seeds one company with two users, one lead phase, one lead origin and one activity type, then
 * three leads and one history entry. It reads the leads charts through Grafico.Canal() over
 * periods around Grafico.Hoje. Each chart is checked against counts derived from that seed: two
 * leads for ana, one for bia, and one history entry on ana's first lead. The nulls leave a filter
 * unset, while an id array narrows the count to those users.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Leads;
using Xunit;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The leads charts of ServiceWebGrafico over SOAP: leads of the period per month, phase,
    /// origin and user, and their history per activity type, narrowed by the user list.
    /// </summary>
    [Collection("Servidor")]
    public class LeadsTests
    {
        /// <summary>
        /// The constructor only receives the shared "Servidor" collection fixture and stores
        /// nothing.
        /// </summary>
        public LeadsTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OsLeadsDoPeriodoSaoContadosPorMesFaseOrigemUsuarioEAtividade()
        {
            var empresa = Cadastro.Empresa();
            var ana = Cadastro.Usuario(empresa, "s");
            var bia = Cadastro.Usuario(empresa, "s");
            var novo = Cadastro.Salvar(new TipoFaseLead { Nome = Cadastro.Unico("Novo ") });
            var site = Cadastro.Salvar(new TipoOrigemLead { Nome = Cadastro.Unico("Site ") });
            var ligacao = Cadastro.Salvar(new TipoAtividadeLead { Nome = Cadastro.Unico("Ligação ") });
            // Every lead shares the same phase and origin, so the phase and origin counts vary
            // only with the user filter applied.
            Lead Lead(int idUsuario) => Cadastro.Salvar(new Lead { Nome = Cadastro.Unico("Lead "), IdEmpresa = empresa.Id, IdUsuario = idUsuario, IdTipoFaseLead = novo.Id, IdTipoOrigemLead = site.Id });
            var primeiro = Lead(ana.Id);
            Lead(ana.Id);
            Lead(bia.Id);
            Cadastro.Salvar(new HistoricoLead { IdLead = primeiro.Id, IdTipoAtividadeLead = ligacao.Id, IdUsuario = ana.Id, Descricao = "Retorno" });
            var canal = Grafico.Canal();
            var hoje = Grafico.Hoje;

            // The period runs from yesterday to today. The three leads created now fall in one
            // month category, giving a single "Leads" value of 3.
            var mes = canal.SelectLeadsPorMes(empresa.Id, null, null, hoje.AddDays(-1), hoje);
            Assert.True(mes.Sucesso, mes.Mensagem);
            Assert.Equal(new[] { hoje.ToString("MM/yyyy") }, mes.Data.categories);
            Assert.Equal(new[] { 3m }, Grafico.Serie(mes.Data, "Leads"));

            // Narrowing to ana leaves her 2 of the 3 leads in the phase slice. The origin slice
            // below has no user list and counts all 3.
            var fase = canal.SelectLeadsPorTipoFase(empresa.Id, null, new[] { ana.Id }, hoje, hoje);
            Assert.Equal(new[] { novo.Nome + "=2" }, Grafico.Fatias(fase.Data));
            Assert.Equal(new[] { site.Nome + "=3" }, Grafico.Fatias(canal.SelectLeadsPorTipoOrigem(empresa.Id, null, null, hoje, hoje).Data));

            var usuario = canal.SelectLeadsPorUsuario(empresa.Id, null, new[] { ana.Id, bia.Id }, hoje, hoje);
            // PorCategoria pairs each category name with the series value at the same index,
            // giving ana 2 and bia 1.
            var porUsuario = Grafico.PorCategoria(usuario.Data.categories, Grafico.Serie(usuario.Data, "Leads"));
            Assert.Equal(2, porUsuario.Count);
            Assert.Equal(2m, porUsuario[ana.Nome]);
            Assert.Equal(1m, porUsuario[bia.Nome]);

            // Only the first lead has a history entry, so the activity type counts 1.
            Assert.Equal(new[] { ligacao.Nome + "=1" }, Grafico.Fatias(canal.SelectHistoricoLeadsPorAtividade(empresa.Id, null, null, hoje, hoje).Data));
            // A period with no leads gives empty charts.
            Assert.Empty(canal.SelectLeadsPorMes(empresa.Id, null, null, hoje.AddDays(1), hoje.AddDays(2)).Data.categories);
        }
    }
}
