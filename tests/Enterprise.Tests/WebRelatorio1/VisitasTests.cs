/*
 * Checks the visit reports against evaluations, agendas and trips stored for one scene.
 * Evaluations are placed at fixed hours so that check-in times can be compared exactly. Some
 * records are dated outside the period to show which reports respect it and which do not. Reruns
 * filtered by the supervisor show that a report narrows to no rows.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Global;
using WellaNix.PontoEletronico;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The visit reports over SOAP (DataSets): check-ins and check-outs (all, or of the period),
    /// the period's closing per day and per executor, the clock notes and trips of the users, and
    /// the effectiveness of the scheduled visits.
    /// </summary>
    [Collection("Servidor")]
    public class VisitasTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture first. It is not kept.
        /// </summary>
        public VisitasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void CheckInsEFechamentoContamAsVisitasDoPeriodo()
        {
            var cena = new Cena();
            // Today at 09:00. The evaluations fall at 09:00, at 11:00 at a new client, and at
            // 09:00 yesterday.
            var hoje = DateTime.Today.AddHours(9);
            cena.Avaliacao(902, hoje);
            cena.Avaliacao(901, hoje.AddHours(2), cena.NovoCliente());
            cena.Avaliacao(902, hoje.AddDays(-1));
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var geral = s.SelectPesquisaCheckInCheckOutGeral(e, u, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(geral.Sucesso, geral.Mensagem);
            // The general report is expected to list all three evaluations at 30 minutes each,
            // yesterday's included, although the period passed runs from today 09:00 to today
            // 09:00.
            Assert.Equal(new[] { 30m, 30m, 30m }, Cena.Numeros(geral.Data, "Minutos"));
            var dia = s.SelectPesquisaCheckInCheckOutDia(e, u, null, null, null, null, null, null, null, null, hoje.Date, hoje.Date);
            Assert.True(dia.Sucesso, dia.Mensagem);
            // With whole-day bounds, the daily report returns today's two check-ins at 09:00 and
            // 11:00, in time order.
            Assert.Equal(new[] { hoje, hoje.AddHours(2) }, dia.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => (DateTime)r["CheckIn"]).ToArray());

            var fechamento = s.SelectRelatorioFechamento(e, u, new[] { cena.Filial.Id }, null, new[] { cena.Cargo.Id }, hoje.Date.AddDays(-1), hoje.Date);
            Assert.True(fechamento.Sucesso, fechamento.Mensagem);
            // Yesterday one client was visited and today two, giving one row per day. The table is
            // named Efetividade.
            Assert.Equal(new[] { 1m, 2m }, Cena.Numeros(fechamento.Data, "ClientesVisitados"));
            Assert.Equal("Efetividade", fechamento.Data.Tables[0].TableName);
            var total = s.SelectRelatorioFechamentoSomatoria(e, u, null, new[] { u }, null, hoje.Date.AddDays(-1), hoje.Date);
            Assert.True(total.Sucesso, total.Mensagem);
            // Over the two days there are 3 evaluations, 3 visits and 2 distinct days.
            Assert.Equal(new[] { 3m, 3m, 2m }, new[] { "Avaliacoes", "Visitas", "Dias" }.Select(c => Cena.Numeros(total.Data, c)[0]));
            Assert.Empty(Cena.Coluna(s.SelectRelatorioFechamentoSomatoria(e, u, null, new[] { cena.Supervisor.Id }, null, hoje.Date.AddDays(-1), hoje.Date).Data, "Executor"));
        }

        [Fact]
        public void ApontamentosEDeslocamentosDosUsuariosNoPeriodo()
        {
            var cena = new Cena();
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            // Links the executor to the branch and the role, which the branch and role filters of
            // the clock report need.
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = cena.Executor.Id, IdCargo = cena.Cargo.Id, DataInicio = DateTime.Today });
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            var tipo = Cadastro.Salvar(new TipoDeslocamentoAprovacao { Nome = "Visita técnica", IdEmpresa = cena.Empresa.Id });
            // The trip and its stops store dates as yyyyMMdd strings, not as DateTime.
            var hoje = DateTime.Today.ToString("yyyyMMdd");
            var deslocamento = Cadastro.Salvar(new Deslocamento { IdUsuario = cena.Executor.Id, DataReferencia = hoje, GUID = Guid.NewGuid().ToString(), IdJsonRetorno = json.Id, IdTipoDeslocamentoAprovacao = tipo.Id, IdTipoStatusAprovacao = 6400 });
            foreach (var (hora, local) in new[] { ("08:00", 3500), ("17:00", 3501) })
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = deslocamento.Id, Data = hoje, Hora = hora, IdTipoApontamento = 3400, IdTipoLocalIntermediario = local, IdStatusLocalIntermediario = 3600 });
            // A trip from five days ago with no stops lies outside today's period and must add no
            // rows.
            Cadastro.Salvar(new Deslocamento { IdUsuario = cena.Executor.Id, DataReferencia = DateTime.Today.AddDays(-5).ToString("yyyyMMdd"), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6400 });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var apontamentos = s.SelectApontamentoUsuario(e, u, new[] { cena.Filial.Id }, null, new[] { cena.Cargo.Id }, DateTime.Today, DateTime.Today);
            Assert.True(apontamentos.Sucesso, apontamentos.Mensagem);
            // The rows read "Aprovado", yet the trip's status code is the one the transport report
            // shows as Pendente. So this column is not the trip's status.
            Assert.Equal(new[] { "Turno Inicio 08:00 Aprovado", "Turno Termino 17:00 Aprovado" },
                apontamentos.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["Apontamento"] + " " + r["Local"] + " " + r["Hora"] + " " + r["Status"]).ToArray());
            Assert.Equal(cena.Filial.Nome, Cena.Coluna(apontamentos.Data, "Filial")[0]);

            var transporte = s.SelectAvaliacaoTransporte(e, u, null, null, null, new[] { u }, null, DateTime.Today, DateTime.Today);
            Assert.True(transporte.Sucesso, transporte.Mensagem);
            // Returns one row for today's trip, with its approval type name, Pendente, and its two
            // stops. The older trip is left out.
            Assert.Equal(new[] { "Visita técnica Pendente 2" }, transporte.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["TipoDeslocamento"] + " " + r["Status"] + " " + r["Paradas"]).ToArray());
            // The supervisor has no trip, so this filter returns no rows.
            Assert.Empty(Cena.Coluna(s.SelectAvaliacaoTransporte(e, u, null, null, null, new[] { cena.Supervisor.Id }, null, DateTime.Today, DateTime.Today).Data, "Usuario"));
        }

        [Fact]
        public void AEfetividadeComparaAsVisitasAgendadasComAsFeitas()
        {
            var cena = new Cena();
            var outra = cena.NovoCliente();
            // One agenda for today, with both clients scheduled on it through the executor's
            // client portfolio entries.
            var agenda = Cadastro.Salvar(new Agenda { DataReferencia = DateTime.Today, IdUsuario = cena.Executor.Id, IdTipoFuncionalidade = 910 });
            foreach (var cliente in new[] { cena.Cliente, outra })
            {
                var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = cena.Executor.Id, IdCliente = cliente.Id });
                Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, IdTipoAgendaRoteiro = 8800 });
            }
            // Only one visit is made, at the scene's own client at 10:00.
            cena.Avaliacao(902, DateTime.Today.AddHours(10));

            var efetividade = Cena.Servico.SelectSinteticoEfetividade(cena.Empresa.Id, cena.Executor.Id, null, null, null, new[] { cena.Executor.Id }, DateTime.Today, DateTime.Today);

            Assert.True(efetividade.Sucesso, efetividade.Mensagem);
            Assert.Equal(new[] { cena.Executor.Nome }, Cena.Coluna(efetividade.Data, "Promotor"));
            // One of two scheduled visits was done, which gives 1 / 2 = 50 percent.
            Assert.Equal(new[] { 2m, 1m, 50m }, new[] { "Agendados", "Realizados", "Efetividade" }.Select(c => Cena.Numeros(efetividade.Data, c)[0]));
        }
    }
}
