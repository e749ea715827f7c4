/*
 * Builds two kinds of time data and checks the mirror reports the service derives from them.
 * Relogio stores clock punches for both users, plus the executor's schedule, role and branch; the
 * first three facts read the edit summary, the month mirror and the per-CPF totals from these.
 * Viagem stores today's trip of the executor with four stops, plus an older trip; the last two
 * facts read the trip mirror, its spreadsheet and PDF, the stops, the analytic reports and the
 * note totals. Each fact calls one setup first on the fresh Cena that its test instance owns.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Avaliacoes;
using WellaNix.PontoEletronico;
using WellaNix.RelogioPontos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The timesheet mirrors over SOAP: from the clock punches (RelogioPonto) the month's edit
    /// summary and its days, the mirror of the month and the mirror with its totals; from the app's
    /// trips (Deslocamento) the timesheet with its spreadsheet and PDF, a user's stops, the
    /// analytic reports and the totals of the notes.
    /// </summary>
    [Collection("Servidor")]
    public class EspelhoPontoTests
    {
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;

        public EspelhoPontoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Saves one RelogioPonto per (Hora, Tipo) pair on the given day, with Data as yyyyMMdd.
        /// Every punch of a user shares the GUIDReferencia "ref" plus the user id, which the day
        /// detail returns.
        /// </summary>
        void Batidas(Usuario usuario, DateTime dia, params (string Hora, int Tipo)[] batidas)
        {
            foreach (var b in batidas)
                Cadastro.Salvar(new RelogioPonto { GUID = Guid.NewGuid().ToString(), GUIDReferencia = "ref" + usuario.Id, Data = dia.ToString("yyyyMMdd"), Hora = b.Hora, IdTipoBatidaPonto = b.Tipo, IdUsuario = usuario.Id, IdEmpresa = cena.Empresa.Id });
        }

        /// <summary>The executor (CPF 111) works 08:00-17:30 with an hour's break against 08:00-17:00 today; the supervisor (CPF 222) 3 hours on a day off.</summary>
        void Relogio()
        {
            // The CPFs are written onto the saved users so the per-CPF totals can be told apart.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Usuario>().Find(cena.Executor.Id).CPF = "111";
                contexto.Set<Usuario>().Find(cena.Supervisor.Id).CPF = "222";
                contexto.SaveChanges();
            }
            // DayOfWeek counts Sunday as 0, so the +1 stores 1 for Sunday through 7 for Saturday;
            // a Monday gives 2. Only today's weekday gets the 08:00-17:00 schedule.
            Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = cena.Executor.Id, DiaSemana = (int)hoje.DayOfWeek + 1, HoraInicio = "08:00", HoraTermino = "17:00" });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = cena.Executor.Id, IdCargo = cena.Cargo.Id, DataInicio = DateTime.Today });
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            // The executor punches arrival, lunch out, lunch back and leaving. The supervisor gets
            // just arrival and leaving, and no schedule.
            Batidas(cena.Executor, hoje, ("08:10", 9300), ("12:00", 9302), ("13:00", 9303), ("17:30", 9301));
            Batidas(cena.Supervisor, hoje, ("09:00", 9300), ("12:00", 9301));
        }

        [Fact]
        public void EdicaoDoPontoSomaOMesEDetalhaOsDias()
        {
            Relogio();
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var resumo = s.SelectRelatorioEspelhoEdicaoPonto(e, null, hoje);
            Assert.True(resumo.Sucesso, resumo.Mensagem);
            // Executor: scheduled 09:00 from 08:00-17:00, worked 3:50 + 4:30 = 08:20, no overtime,
            // balance 08:20 - 09:00 = -00:40. Supervisor: no schedule, so all 03:00 from 09:00 to
            // 12:00 count as overtime and as balance.
            Assert.Equal(new[] { "09:00 08:20 00:00 -00:40", "00:00 03:00 03:00 03:00" },
                new[] { u, cena.Supervisor.Id }.Select(id => resumo.Data.Single(r => r.IdUsuario == id)).Select(r => r.CargaHorariaMes + " " + r.HorasTrabalhadasMes + " " + r.HorasExtrasMes + " " + r.SaldoMes));
            // The user filter keeps only the executor.
            Assert.Equal(new[] { u }, s.SelectRelatorioEspelhoEdicaoPontoEletronico(e, new[] { u }, hoje).Data.Select(r => r.IdUsuario));

            var dia = Assert.Single(s.SelectRelatorioEspelhoEdicaoPontoDetalhe(u, e, hoje).Data);
            // The single day holds the four punches in order, with the same worked, scheduled and
            // balance values as the summary.
            Assert.Equal(new[] { hoje.ToString("dd/MM/yyyy"), "08:10", "12:00", "13:00", "17:30", "08:20", "09:00", "-00:40", "ref" + u },
                new[] { dia.DataChegada, dia.HoraChegada, dia.HoraSaidaAlmoco, dia.HoraVoltaAlmoco, dia.HoraSaida, dia.HorasTrabalhadas, dia.CargaHoraria, dia.HorasSaldo, dia.GUIDReferencia });
            Assert.Single(s.SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe(u, e, hoje).Data);
        }

        [Fact]
        public void EspelhoDoMesComOsRegistrosEOCadastro()
        {
            Relogio();
            var s = Cena.Servico;

            var espelho = s.SelectEspelhoPontoEletronico(cena.Supervisor.Id, cena.Empresa.Id, null, null, null, null, new[] { cena.Executor.Id }, null, null, hoje);
            Assert.True(espelho.Sucesso, espelho.Mensagem);
            var dia = Assert.Single(espelho.Data);
            // The four registros are the punches in time order. HorarioTrabalho shows the schedule
            // saved for today's weekday, and Setor shows the branch.
            Assert.Equal(new[] { cena.Executor.Nome, cena.Cargo.Nome, cena.Filial.Nome, "08:10", "12:00", "13:00", "17:30", "08:00 - 17:00", hoje.ToString("dd/MM/yyyy") },
                new[] { dia.Empregado, dia.Cargo, dia.Setor, dia.Registro1, dia.Registro2, dia.Registro3, dia.Registro4, dia.HorarioTrabalho, dia.Data });
            // Without the user filter, both users' days come back. A role id that no user has
            // gives none.
            Assert.Equal(2, s.SelectEspelhoPontoEletronico(cena.Supervisor.Id, cena.Empresa.Id, null, null, null, null, null, null, null, hoje).Data.Count);
            Assert.Empty(s.SelectEspelhoPontoEletronico(cena.Supervisor.Id, cena.Empresa.Id, null, null, null, null, null, new[] { cena.Cargo.Id + 1 }, null, hoje).Data);
        }

        [Fact]
        public void EspelhoComTotaisPorCpf()
        {
            Relogio();
            var s = Cena.Servico;

            var totais = s.SelectEspelhoPontoEletronicoV3(cena.Supervisor.Id, cena.Empresa.Id, null, null, null, null, null, null, hoje, hoje);
            Assert.True(totais.Sucesso, totais.Mensagem);
            // Ordered by CPF. The executor's 00:10 of lateness is the 08:10 arrival against the
            // 08:00 start. The supervisor's 03:00 falls under HE100, with none under HE50.
            Assert.Equal(new[] { "111 08:20 00:00 00:00 00:10 1", "222 03:00 00:00 03:00 00:00 1" },
                totais.Data.OrderBy(t => t.CPF).Select(t => t.CPF + " " + t.TotalHorasTrabalhadas + " " + t.TotalHE50 + " " + t.TotalHE100 + " " + t.TotalAtrasos + " " + t.ListaPonto.Count));
            var dia = totais.Data.Single(t => t.CPF == "111").ListaPonto[0];
            Assert.Equal(new[] { "08:10", "17:30", "00:10" }, new[] { dia.Entrada, dia.Saida, dia.Atrasos });
            // The sixth argument, a list of user ids, keeps only the supervisor.
            Assert.Equal(new[] { "222" }, s.SelectEspelhoPontoEletronicoV3(cena.Supervisor.Id, cena.Empresa.Id, null, null, null, new[] { cena.Supervisor.Id }, null, null, hoje, hoje).Data.Select(t => t.CPF));
        }

        /// <summary>Today's trip of the executor: shift 08:00-17:00 with lunch 12:00-13:00, the lunch end still pending; and an older trip.</summary>
        Deslocamento Viagem()
        {
            // Branch and role for the executor, which the trip mirror reports and filters on.
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = cena.Executor.Id, IdFilial = cena.Filial.Id });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = cena.Executor.Id, IdCargo = cena.Cargo.Id, DataInicio = DateTime.Today });
            // Both trips point to this same saved JSON record.
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            var viagem = Cadastro.Salvar(new Deslocamento { IdUsuario = cena.Executor.Id, DataReferencia = hoje.ToString("yyyyMMdd"), GUID = Guid.NewGuid().ToString(), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6402 });
            // Four stops at 08:00, 12:00, 13:00 and 17:00. The 13:00 stop alone carries a
            // different status code, and the reports show it as pending.
            foreach (var (hora, apontamento, local, status) in new[] { ("08:00", 3400, 3500, 3600), ("12:00", 3401, 3500, 3600), ("13:00", 3401, 3501, 3601), ("17:00", 3400, 3501, 3600) })
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = viagem.Id, Hora = hora, IdTipoApontamento = apontamento, IdTipoLocalIntermediario = local, IdStatusLocalIntermediario = status });
            // A trip nine days back with no stops. It falls inside the ten-day PDF and totals
            // ranges but outside today.
            Cadastro.Salvar(new Deslocamento { IdUsuario = cena.Executor.Id, DataReferencia = hoje.AddDays(-9).ToString("yyyyMMdd"), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6400 });
            return viagem;
        }

        [Fact]
        public void EspelhoDasViagensComPlanilhaEPdf()
        {
            Viagem();
            var s = Cena.Servico;
            int e = cena.Empresa.Id;

            var espelho = s.SelectEspelhoPonto(e, new[] { cena.Filial.Id }, null, null, hoje, hoje);
            Assert.True(espelho.Sucesso, espelho.Mensagem);
            // Only today's trip falls in the one-day range.
            var dia = Assert.Single(espelho.Data);
            Assert.Equal(new[] { hoje.ToString("dd/MM/yyyy"), cena.Cargo.Nome, "08:00", "12:00", "13:00", "17:00" },
                new[] { dia.DataReferencia, dia.Cargo, dia.HoraInicioTurno, dia.HoraInicioAlmoco, dia.HoraTerminoAlmoco, dia.HoraTerminoTurno });
            var planilha = s.SelectEspelhoPontoExcel(e, new[] { cena.Filial.Id }, null, null, hoje, hoje);
            Assert.True(planilha.Sucesso, planilha.Mensagem);
            Assert.Equal(new[] { "17:00" }, Cena.Coluna(planilha.Data, "HoraTerminoTurno"));
            // The ten-day range takes both of the executor's trips and none for the supervisor.
            Assert.Equal(2, s.SelectEspelhoPontoPDF(e, cena.Executor.Id, hoje.AddDays(-10), hoje).Data.Count);
            Assert.Empty(s.SelectEspelhoPontoPDF(e, cena.Supervisor.Id, hoje.AddDays(-10), hoje).Data);
        }

        [Fact]
        public void ParadasEAnaliticosDasViagens()
        {
            var viagem = Viagem();
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var paradas = s.SelectDetalhePontoEletronico(u, e, hoje, hoje);
            Assert.True(paradas.Sucesso, paradas.Mensagem);
            // Stops come back in time order, each labelled by its note and place types and
            // carrying the GUID of its trip.
            Assert.Equal(new[] { "08:00 Turno Inicio", "12:00 Almoco Inicio", "13:00 Almoco Termino", "17:00 Turno Termino" }, paradas.Data.Select(p => p.Hora + " " + p.TipoApontamento + " " + p.TipoLocalIntermediario));
            Assert.Equal(viagem.GUID, paradas.Data[0].GUIDDeslocamento);

            var analitico = s.SelectRelatorioPontoEletronicoAnalitico(u, e, null, null, null, null, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // One row for today's trip. Its 08:00 worked matches 08:00 to 17:00 less the hour's
            // lunch.
            Assert.Equal(new[] { "08:00 Aprovado" }, analitico.Data.Tables[0].Rows.Cast<DataRow>().Select(r => r["HorasTrabalhadas"] + " " + r["Status"]));
            var web = s.SelectRelatorioPontoEletronicoAnaliticoWeb(u, e, null, null, new[] { cena.Filial.Id }, null, hoje, hoje);
            Assert.True(web.Sucesso, web.Mensagem);
            // One status per stop, with the 13:00 stop pending. Filtering by the supervisor leaves
            // no rows.
            Assert.Equal(new[] { "Aprovado", "Aprovado", "Pendente", "Aprovado" }, Cena.Coluna(web.Data, "Status"));
            Assert.Empty(Cena.Coluna(s.SelectRelatorioPontoEletronicoAnaliticoWeb(u, e, null, null, null, new[] { cena.Supervisor.Id }, hoje, hoje).Data, "Status"));

            var totais = s.SelectApontamentosPontoEletronico(e, u, null, null, hoje.AddDays(-10), hoje);
            Assert.True(totais.Sucesso, totais.Mensagem);
            Assert.Equal("Total", totais.Data.Tables[0].TableName);
            // 2 days for the two trips in range, 4 stops, 3 approved and 1 pending. All the stops
            // are today's, since the older trip has none.
            Assert.Equal(new[] { 2m, 4m, 3m, 1m }, new[] { "Dias", "Apontamentos", "Aprovados", "Pendentes" }.Select(c => Cena.Numeros(totais.Data, c)[0]));
        }
    }
}
