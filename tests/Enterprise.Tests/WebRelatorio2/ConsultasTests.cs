/*
 * Exercises the report service's look-ups, each fact on its own Cena. It covers report types and a
 * functionality's reports, check-in and check-out distances to the store, users' call history,
 * leads, and the app dashboard with its users and prize total. Each fact saves records with
 * Cadastro.Salvar, or edits coordinates through a SydeRo.Context, then calls Cena.Servico. It
 * asserts Sucesso with Mensagem, so a failure shows the service's message. Most positive results
 * are followed by a query that changes a single filter, such as another company, an unknown id, a
 * branch, a phase or a responsible user.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Areas;
using WellaNix.Global;
using WellaNix.Leads;
using WellaNix.Relatorios;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The look-ups of ServiceWebRelatorio (.4.cs) over SOAP: the company's report types and the
    /// reports of a functionality, where a visit's or a check's check-in and check-out were made,
    /// the users' phone calls, the leads, and the app dashboard's goal results.
    /// </summary>
    [Collection("Servidor")]
    public class ConsultasTests
    {
        /// <summary>
        /// xUnit supplies the Servidor collection fixture here. The facts build their data in a
        /// Cena created inside each test.
        /// </summary>
        public ConsultasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TiposDeRelatorioEOsRelatoriosDeUmaFuncionalidade()
        {
            var cena = new Cena();
            // Vendas is saved before Agenda, yet the expected order is Agenda then Vendas, so the
            // list does not come back in insertion order.
            var vendas = Cadastro.Salvar(new TipoRelatorio { Nome = "Vendas", Descricao = "V", IdEmpresa = cena.Empresa.Id, IdTipoFuncionalidade = 902 });
            var agenda = Cadastro.Salvar(new TipoRelatorio { Nome = "Agenda", Descricao = "A", IdEmpresa = cena.Empresa.Id, IdTipoFuncionalidade = 910 });
            var funcionalidade = Cadastro.Salvar(new Funcionalidade { Nome = Cadastro.Unico("Pesquisa "), IdTipoFuncionalidade = 902 });
            // This company report is tied to the functionality. Its type comes back as the label
            // text Analitico rather than as an id.
            Cadastro.Salvar(new RelatorioEmpresa { Descricao = "Vendas do mês", IdEmpresa = cena.Empresa.Id, IdTipoRelatorio = 1600, IdFuncionalidade = funcionalidade.Id });
            var s = Cena.Servico;

            var tipos = s.SelectTipoRelatorio(cena.Executor.Id, cena.Empresa.Id);
            Assert.True(tipos.Sucesso, tipos.Mensagem);
            Assert.Equal(new[] { agenda.Id, vendas.Id }, tipos.Data.Select(t => t.Id));
            var relatorios = s.SelectRelatorioEmpresa(cena.Empresa.Id, cena.Executor.Id, funcionalidade.Id);
            Assert.True(relatorios.Sucesso, relatorios.Mensagem);
            Assert.Equal(new[] { "Analitico Vendas do mês" }, relatorios.Data.Select(r => r.TipoRelatorio + " " + r.DescricaoRelatorio));
            // An id 100000 past the functionality's matches no report and gives an empty list.
            Assert.Empty(s.SelectRelatorioEmpresa(cena.Empresa.Id, cena.Executor.Id, funcionalidade.Id + 100000).Data);
        }

        [Fact]
        public void CheckInECheckOutComADistanciaAteALoja()
        {
            var cena = new Cena();
            // The store's coordinates are written onto the saved client, because the distances
            // below are measured from them.
            using (var contexto = new SydeRo.Context())
            {
                var loja = contexto.Set<WellaNix.Clientes.Cliente>().Find(cena.Cliente.Id);
                loja.Latitude = -23.5;
                loja.Longitude = -46.6;
                contexto.SaveChanges();
            }
            // The rule's Maximo of 300 is what both results return as Raio.
            Cadastro.Salvar(new Regra { IdEmpresa = cena.Empresa.Id, IdTipoRegra = 2212, Maximo = 300, IdTipoProporcao = 2100 });
            var avaliacao = cena.Avaliacao(902, DateTime.Today);
            // Check-in is 0.001° of longitude from the store and check-out 0.01° of latitude from
            // it, at latitude -23.5.
            using (var contexto = new SydeRo.Context())
            {
                var visita = contexto.Set<WellaNix.Avaliacoes.AvaliacaoCliente>().Find(cena.Visita.Id);
                visita.LatitudeIn = -23.5;
                visita.LongitudeIn = -46.601;
                visita.LatitudeOut = -23.51;
                visita.LongitudeOut = -46.6;
                contexto.SaveChanges();
            }
            // A separate check with only check-in coordinates, 0.001° of latitude south of the
            // store.
            var check = Cadastro.Salvar(new CheckFuncionalidade { IdEmpresa = cena.Empresa.Id, IdCliente = cena.Cliente.Id, IdUsuario = cena.Executor.Id, LatitudeIn = -23.501, LongitudeIn = -46.6, CheckIn = DateTime.Now });
            var s = Cena.Servico;

            var pdv = s.SelectAvaliacaoCheckInPDV(cena.Visita.Id, cena.Executor.Id, cena.Empresa.Id);
            Assert.True(pdv.Sucesso, pdv.Mensagem);
            // Distances are whole metres as text. 0.001° of longitude at latitude 23.5° is about
            // 102 m, and 0.01° of latitude is about 1112 m.
            Assert.Equal(new[] { cena.Cliente.Nome, cena.Executor.Nome, "102", "1112", "300" }, new[] { pdv.Data.Cliente, pdv.Data.Executor, pdv.Data.DistanciaIn, pdv.Data.DistanciaOut, pdv.Data.Raio });
            // Under another company id the visit is not found, and Data is null.
            Assert.Null(s.SelectAvaliacaoCheckInPDV(cena.Visita.Id, cena.Executor.Id, cena.Empresa.Id + 1).Data);

            var funcionalidade = s.SelectCheckFuncionalidadePorId(cena.Empresa.Id, cena.Executor.Id, check.Id);
            Assert.True(funcionalidade.Sucesso, funcionalidade.Mensagem);
            // 0.001° of latitude is about 111 m. With no check-out coordinates, DistanciaOut stays
            // null.
            Assert.Equal(new[] { cena.Cliente.Nome, "111", null, "300" }, new[] { funcionalidade.Data.Cliente, funcionalidade.Data.DistanciaIn, funcionalidade.Data.DistanciaOut, funcionalidade.Data.Raio });
        }

        [Fact]
        public void ChamadasDosUsuariosNoPeriodo()
        {
            var cena = new Cena();
            // Only the executor belongs to the branch, which the second query filters on.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            // The executor calls at 10:00 today and the supervisor at 09:00. A third call three
            // days back falls outside the one-day range.
            Cadastro.Salvar(new HistoricoChamadas { IdUsuario = cena.Executor.Id, Contato = "Loja", Numero = "1133334444", Tipo = "Saída", Data = DateTime.Today.AddHours(10), Duracao = "00:02:10" });
            Cadastro.Salvar(new HistoricoChamadas { IdUsuario = cena.Supervisor.Id, Contato = "Cliente", Numero = "11999998888", Tipo = "Entrada", Data = DateTime.Today.AddHours(9) });
            Cadastro.Salvar(new HistoricoChamadas { IdUsuario = cena.Executor.Id, Contato = "Antiga", Data = DateTime.Today.AddDays(-3) });
            var s = Cena.Servico;

            var chamadas = s.SelectRelatorioHistoricoChamadas(cena.Executor.Id, cena.Empresa.Id, null, null, null, null, DateTime.Today, DateTime.Today);
            Assert.True(chamadas.Sucesso, chamadas.Mensagem);
            // Asked as the executor, both users' calls of today still come back, the 09:00 one
            // first.
            Assert.Equal(new[] { "Cliente", "Loja" }, Cena.Coluna(chamadas.Data, "Contato"));
            var daFilial = s.SelectRelatorioHistoricoChamadas(cena.Executor.Id, cena.Empresa.Id, null, null, new[] { cena.Filial.Id }, null, DateTime.Today, DateTime.Today);
            // With the branch filter only the executor's call remains, with its Duracao as saved.
            Assert.Equal(new[] { cena.Executor.Nome + " 00:02:10" }, daFilial.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["Usuario"] + " " + r["Duracao"]));
        }

        [Fact]
        public void LeadsPorBuscaFaseEResponsavel()
        {
            var cena = new Cena();
            var novo = Cadastro.Salvar(new TipoFaseLead { Nome = "Novo" });
            var fechado = Cadastro.Salvar(new TipoFaseLead { Nome = "Fechado" });
            var site = Cadastro.Salvar(new TipoOrigemLead { Nome = "Site" });
            // Ana has the executor as owner and Carla as responsible. Bruno has neither, so his
            // Responsavel column is empty and his row ends in a space.
            var ana = Cadastro.Salvar(new Lead { Nome = "Ana Souza", Email = "ana@x.com", IdEmpresa = cena.Empresa.Id, IdUsuario = cena.Executor.Id, IdTipoFaseLead = novo.Id, IdTipoOrigemLead = site.Id });
            Cadastro.Salvar(new Lead { Nome = "Bruno Lima", Email = "bruno@x.com", IdEmpresa = cena.Empresa.Id, IdTipoFaseLead = fechado.Id, IdTipoOrigemLead = site.Id });
            Cadastro.Salvar(new ResponsavelLead { IdLead = ana.Id, IdResponsavel = cena.Supervisor.Id, Nome = "Carla", Ordem = 1 });
            var s = Cena.Servico;
            DateTime hoje = DateTime.Today;

            var todos = s.SelectRelatorioLead(cena.Empresa.Id, cena.Executor.Id, 301, null, null, null, null, null, null, hoje, hoje);
            Assert.True(todos.Sucesso, todos.Mensagem);
            // Bruno, saved second, is listed first.
            Assert.Equal(new[] { "Bruno Lima Fechado ", "Ana Souza Novo Carla" }, todos.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["Nome"] + " " + r["Fase"] + " " + r["Responsavel"]));
            // The search text in upper case still finds Souza, so matching ignores case. The empty
            // text in the next queries filters nothing.
            Assert.Equal(new[] { "Ana Souza" }, Cena.Coluna(s.SelectRelatorioLead(cena.Empresa.Id, cena.Executor.Id, 301, "SOUZA", null, null, null, null, null, hoje, hoje).Data, "Nome"));
            // The phase filter with Fechado keeps only Bruno.
            Assert.Equal(new[] { "Bruno Lima" }, Cena.Coluna(s.SelectRelatorioLead(cena.Empresa.Id, cena.Executor.Id, 301, "", new[] { fechado.Id }, null, null, null, null, hoje, hoje).Data, "Nome"));
            // The seventh argument, a list of responsible user ids, keeps only Ana.
            Assert.Equal(new[] { "Ana Souza" }, Cena.Coluna(s.SelectRelatorioLead(cena.Empresa.Id, cena.Executor.Id, 301, "", null, null, new[] { cena.Supervisor.Id }, null, null, hoje, hoje).Data, "Nome"));
        }

        [Fact]
        public void PainelDoAppMostraAsApuracoesQueOCargoPodeVer()
        {
            var cena = new Cena();
            // The executor reports to the supervisor from today. This decides whose results the
            // supervisor's dashboard shows.
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = cena.Executor.Id, IdSuperior = cena.Supervisor.Id, DataInicio = DateTime.Today });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            // A third user of the same company, outside that hierarchy.
            var outro = Cadastro.Usuario(cena.Empresa, "senha");
            // One goal result per user. The totals are comma-decimal text and are compared as
            // strings.
            foreach (var (usuario, total) in new[] { (cena.Executor, "150,00"), (cena.Supervisor, "90,00"), (outro, "70,00") })
                Cadastro.Salvar(new MetaApuracao { IdUsuario = usuario.Id, IdEmpresa = cena.Empresa.Id, IdFilial = cena.Filial.Id, Objetivo = "1000", Total = total });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, chefe = cena.Supervisor.Id;

            // With only the third flag set, the supervisor sees their own total and the
            // subordinate's, but not the outsider's. Both sides are sorted because row order is
            // not fixed.
            var gerente = s.SelectDashBoardSydezoApp(chefe, e, false, false, true, false);
            Assert.True(gerente.Sucesso, gerente.Mensagem);
            Assert.Equal(new[] { "150,00", "90,00" }.OrderBy(t => t), Cena.Coluna(gerente.Data, "Total").OrderBy(t => t));
            Assert.Equal("DashBoard", gerente.Data.Tables[0].TableName);
            // With only the first flag set, just the supervisor's own total remains. With only the
            // fourth, all three users' rows come back.
            Assert.Equal(new[] { "90,00" }, Cena.Coluna(s.SelectDashBoardSydezoApp(chefe, e, true, false, false, false).Data, "Total"));
            Assert.Equal(3, s.SelectDashBoardSydezoApp(chefe, e, false, false, false, true).Data.Tables[0].Rows.Count);

            // The dashboard's users are the supervisor and the executor. The executor's Loja is
            // the branch linked above.
            var usuarios = s.SelectUsuarioDashBoardSydezoApp(chefe, e);
            Assert.True(usuarios.Sucesso, usuarios.Mensagem);
            Assert.Equal(cena.Filial.Nome, usuarios.Data.Single(u => u.Id == cena.Executor.Id).Loja);
            Assert.Equal(new[] { cena.Executor.Id, chefe }.OrderBy(i => i), usuarios.Data.Select(u => u.Id).OrderBy(i => i));
            // The executor's prize total is that user's single result, 150,00.
            var premiacao = s.SelectTotalPremiacaoSydezo(cena.Executor.Id, e);
            Assert.True(premiacao.Sucesso, premiacao.Mensagem);
            Assert.Equal(new[] { "12345678909 150,00" }, premiacao.Data.Select(p => p.CPF + " " + p.ValorTotalPremiacao));
        }
    }
}
