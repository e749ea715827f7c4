/*
 * Builds a yesterday with planned visits, actual visits and one justification. Ana planned stores
 * 1 and 2 but visited stores 1 and 3, while bia, under the branch manager, planned store 2 and
 * justified missing it. The store and hierarchy dashboards of Grafico.Canal() are then read for
 * that single day. Each expectation is traced from this plan-versus-visit grid, and the id arrays
 * narrow it by user, branch or store.
 */
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// The store dashboards of ServiceWebGrafico over SOAP: stores visited and those of the users'
    /// portfolio that nobody visited, a user's planned and done visits per store, and per user of
    /// the hierarchy the visits planned, done and justified, narrowed by superior and lists.
    /// </summary>
    [Collection("Servidor")]
    public class LojasTests
    {
        /// <summary>
        /// The constructor only receives the shared "Servidor" collection fixture and stores
        /// nothing.
        /// </summary>
        public LojasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void LojasVisitadasNaoVisitadasEPrevistoContraRealizadoPorUsuario()
        {
            var v = new Visitas();
            var chefe = v.Usuario(EnumTipoCargo.GerenteFilial);
            var ana = v.Usuario(EnumTipoCargo.Promotor);
            var bia = v.Usuario(EnumTipoCargo.Promotor, chefe);
            var loja1 = v.Cliente();
            var loja2 = v.Cliente();
            var loja3 = v.Cliente();
            // Using yesterday keeps every planned visit, actual visit and justification on one
            // past day. Each query covers only that day.
            var dia = Grafico.Hoje.AddDays(-1);
            v.Planejar(ana, loja1, dia);
            v.Planejar(ana, loja2, dia);
            var agendaBia = v.Planejar(bia, loja2, dia);
            v.Visitar(ana, loja1, dia.AddHours(9), 30);
            v.Visitar(ana, loja3, dia.AddHours(11), 30);
            var tipo = Cadastro.Salvar(new TipoAgendaJustificativa { Nome = Cadastro.Unico("Chuva "), IdEmpresa = v.Empresa.Id });
            Cadastro.Salvar(new AgendaJustificativa { IdAgenda = agendaBia.Id, IdUsuario = bia.Id, IdCliente = loja2.Id, Justificativa = "Loja fechada", IdTipoAgendaJustificativa = tipo.Id });
            var canal = Grafico.Canal();
            var e = v.Empresa.Id;

            // Ana's visited stores come back as stores 1 and 3, ordered by name.
            var visitadas = canal.SelectLojasVisitadas(e, null, null, null, null, null, null, null, null, ana.Id, dia, dia);
            Assert.True(visitadas.Sucesso, visitadas.Mensagem);
            Assert.Equal(new[] { loja1.Nome, loja3.Nome }.OrderBy(n => n), visitadas.Data.Select(l => l.Cliente));
            // Narrowing the users to bia, who visited nothing, leaves no visited store.
            Assert.Empty(canal.SelectLojasVisitadas(e, null, null, null, null, null, null, null, new[] { bia.Id }, ana.Id, dia, dia).Data);
            // Store 2 was planned by both users but visited by neither, so it alone is unvisited.
            // Restricting the stores to store 1, which was visited, empties the list.
            Assert.Equal(new[] { loja2.Nome }, canal.SelectLojasNaoVisitadas(e, null, null, new[] { v.Filial.Id }, null, null, null, null, null, ana.Id, dia, dia).Data.Select(l => l.Cliente));
            Assert.Empty(canal.SelectLojasNaoVisitadas(e, null, null, null, null, null, new[] { loja1.Id }, null, null, ana.Id, dia, dia).Data);

            var cliente = canal.SelectMetaRealCliente(e, ana.Id, dia, dia);
            Assert.True(cliente.Sucesso, cliente.Mensagem);
            // Each store shows planned and done for ana: store 1 both, store 2 only planned, and
            // store 3 only visited.
            Assert.Equal(new[] { loja1.Nome + " True True", loja2.Nome + " True False", loja3.Nome + " False True" }.OrderBy(n => n),
                cliente.Data.Select(c => c.Cliente + " " + c.Previsto + " " + c.Realizado));
            Assert.All(cliente.Data, c => Assert.Equal(dia.ToString("dd/MM/yyyy"), c.DataReferencia));

            // Flattens each row to name, justifications, planned, done and percentage, so that a
            // whole row compares as one string.
            string[] Linhas(System.Collections.Generic.List<QualeMex.Graficos.JustificativaDashDTO> lista) => lista.Select(j => j.Nome + " " + j.Qtde + " " + j.Previsto + " " + j.Realizado + " " + j.Porcentagem).ToArray();
            var hierarquia = canal.SelectMetaRealHierarquiaDash(e, chefe.Id, null, new[] { v.Filial.Id }, null, dia, dia);
            Assert.True(hierarquia.Sucesso, hierarquia.Mensagem);
            // Ana has 0 justifications, 2 planned and 1 done, which is 50. Bia has 1
            // justification, 1 planned and 0 done, which is 0.
            Assert.Equal(new[] { ana.Nome + " 0 2 1 50", bia.Nome + " 1 1 0 0" }.OrderBy(n => n), Linhas(hierarquia.Data));
            // Only bia has the branch manager as superior, so she alone is listed among the
            // subordinates.
            Assert.Equal(new[] { bia.Nome + " 1 1 0 0" }, Linhas(canal.SelectMetaRealHierarquiaDashSubordinados(e, chefe.Id, chefe.Id, null, dia, dia).Data));
            // Narrowed to store 2 and ana, only ana's one planned and undone visit remains, giving
            // "0 1 0 0".
            var fendaren = canal.SelectMetaRealHierarquiaDashFendaren(e, chefe.Id, null, null, null, null, new[] { loja2.Id }, null, new[] { ana.Id }, dia, dia);
            Assert.True(fendaren.Sucesso, fendaren.Mensagem);
            Assert.Equal(new[] { ana.Nome + " 0 1 0 0" }, Linhas(fendaren.Data));
        }
    }
}
