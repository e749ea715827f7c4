/*
 * Builds two users, two stores set to RJ and SP, four planned visits over two days, three done
 * visits and one justification on the supervisor's agenda. It then checks every agenda chart
 * against those counts. Each assertion turns the rows into strings, so labels, planned, done and
 * percentage are compared in one step. Percentages come back with a decimal comma.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Clientes;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The agenda dashboards of ServiceWebGrafico over SOAP: the store visits planned against those
    /// done, as a gauge, per period, per state of the stores, as calendar events per day, and per
    /// user with the justifications sent.
    /// </summary>
    [Collection("Servidor")]
    public class AgendaMetaRealTests
    {
        public AgendaMetaRealTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Asserts success first and passes the service message, so a failed call reports its own
        /// error instead of failing on a null Data. It then renders each row as label, planned/done
        /// and percentage.
        /// </summary>
        static string[] Linhas(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GraficosChatsJsDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.Select(g => g.Labels + " " + g.Previsto + "/" + g.Realizado + " " + g.Porcentagem).ToArray();
        }

        [Fact]
        public void VisitasPrevistasContraRealizadasNoGaugeNaEvolucaoPorUfNoCalendarioEPorUsuario()
        {
            var v = new Visitas();
            var ana = v.Usuario(EnumTipoCargo.Promotor);
            var bia = v.Usuario(EnumTipoCargo.Supervisor);
            var rio = v.Cliente();
            var sp = v.Cliente();
            Campo.Alterar<Cliente>(rio.Id, l => l.UF = "RJ");
            Campo.Alterar<Cliente>(sp.Id, l => l.UF = "SP");
            var d1 = Grafico.Hoje.AddDays(-3);
            var d2 = d1.AddDays(1);
            v.Planejar(ana, rio, d1);
            v.Planejar(ana, sp, d1);
            v.Planejar(ana, rio, d2);
            var agendaBia = v.Planejar(bia, sp, d2);
            v.Visitar(ana, rio, d1.AddHours(9), 30);
            v.Visitar(ana, rio, d2.AddHours(9), 30);
            v.Visitar(bia, sp, d2.AddHours(10), 30);
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = v.Empresa.Id });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agendaBia.Id, IdUsuario = bia.Id, IdCliente = sp.Id, Justificativa = "Atraso", IdTipoAgendaJustificativa = tipo.Id });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            // Four visits planned and three done: 3 of 4 gives 75,00.
            Assert.Equal(new[] { "Agenda 4/3 75,00" }, Linhas(canal.SelectGraficoGaugeAgendaMetaReal(e, 0, null, new[] { v.Filial.Id }, null, d1, d2)));
            // A filter value of 0 that matches nothing still yields one gauge row, with 0/0 and a
            // zero percentage rather than an empty list.
            Assert.Equal(new[] { "Agenda 0/0 0,00" }, Linhas(canal.SelectGraficoGaugeAgendaMetaReal(e, 0, new[] { 0 }, null, null, d1, d2)));
            // Day d1 has two plans and one visit; day d2 has two plans and two visits.
            Assert.Equal(new[] { d1.ToString("dd/MM/yyyy") + " 2/1 50,00", d2.ToString("dd/MM/yyyy") + " 2/2 100,00" },
                Linhas(canal.SelectGraficoEvolucaoAgendaMetaReal(1, e, 0, null, null, null, null, d1, d2)));
            var semana = canal.SelectGraficoEvolucaoAgendaMetaReal(2, e, 0, null, null, null, null, d1, d2).Data.Single();
            // The week view puts the planned count in Datas and the done count in DataSecundaria.
            Assert.Equal(new object[] { "Semana 1", 4m, 3m }, new object[] { semana.Labels, semana.Datas, semana.DataSecundaria });
            // RJ holds the promotor's two plans, both done. SP holds one plan for each user, and
            // only the supervisor's visit is done.
            Assert.Equal(new[] { "RJ 2/2 100,00", "SP 2/1 50,00" }, Linhas(canal.SelectGraficoEvolucaoAgendaMetaRealUF(e, 0, null, null, null, null, null, null, null, d1, d2)));
            Assert.Equal(new[] { "SP 1/1 100,00" }, Linhas(canal.SelectGraficoEvolucaoAgendaMetaRealUF(e, 0, null, null, null, null, null, null, new[] { bia.Id }, d1, d2)));

            var calendario = canal.SelectCalendarioMetaReal(e, 0, null, null, null, null, null, d1, d2);
            Assert.True(calendario.Sucesso, calendario.Mensagem);
            // Each event starts on its own day, and its title says how many of that day's plans
            // were done.
            Assert.Equal(new[] { d1.ToString("yyyy-MM-dd") + " Realizado 1 de 2", d2.ToString("yyyy-MM-dd") + " Realizado 2 de 2" }, calendario.Data.Select(c => c.start + " " + c.title));
            // DataDefault is the start of the period on every event.
            Assert.All(calendario.Data, c => Assert.Equal(d1.ToString("yyyy-MM-dd"), c.DataDefault));
            Assert.Equal(new[] { "Realizado 1 de 1" }, canal.SelectCalendarioMetaReal(e, 0, null, null, null, new[] { bia.Id }, null, d1, d2).Data.Select(c => c.title));

            var justificativas = canal.SelectJustificativaDash(e, 0, null, new[] { v.Filial.Id }, null, d1, d2);
            Assert.True(justificativas.Sucesso, justificativas.Mensagem);
            // The promotor has no justification, 3 plans and 2 visits; 2 of 3 shows as 66, so the
            // fraction is dropped. The supervisor has the one justification. Rows are expected in
            // name order.
            Assert.Equal(new[] { ana.Nome + " 0 3 2 66", bia.Nome + " 1 1 1 100" }.OrderBy(n => n),
                justificativas.Data.Select(j => j.Nome + " " + j.Qtde + " " + j.Previsto + " " + j.Realizado + " " + j.Porcentagem));
            // An id array of 0 in the third filter matches nothing, so no user rows come back.
            Assert.Empty(canal.SelectJustificativaDash(e, 0, new[] { 0 }, null, null, d1, d2).Data);
        }
    }
}
