/*
 * Tests the time-sheet management of the web service through its SOAP client, with schedules,
 * journeys and punches written straight to the database. The first test lets the service derive a
 * day's hours, and an absence on a day without punches, from app punches. A manager then writes,
 * approves and abona the missing day, and the test checks the consolidated export and both
 * mirrors. The second test checks month totals past 24 hours and negative balances in the mirror.
 * The third checks the update date on an edited punch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.GestaoPontos;
using WellaNix.PontoEletronico;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebGlobal4
{
    using Web = Enterprise.Tests.WebGlobal3.Web;

    /// <summary>
    /// The time-sheet management of ServiceWebGlobal over SOAP: SelectGestaoPonto (every day of the period with the
    /// app's punches, hours, balance and absences), UpdateGestaoPonto (a day's punches written and approved; a closed
    /// day keeps its status), SelectGestaoPontoPorIdUsuarioReferencia, the exports (SelectGestaoPontoExtracao,
    /// SelectGestaoPontoApontamentosExtracao) and the mirrors (SelectGestaoPontoApontamentosEspelhoPonto, with Abono
    /// as table and as PDF rows).
    /// </summary>
    [Collection("Servidor")]
    public class GestaoPontoTests
    {
        public GestaoPontoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ODiaSemBatidaEFaltaAteOGestorLancarEAbonarOPonto()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s", "U1");
            var gestor = Cadastro.Usuario(empresa, "s");
            // The user is scheduled 08:00-12:00 and 13:00-17:00, eight hours, on each of two
            // weekdays; this gives the 16:00 of scheduled hours in the export below.
            foreach (var dia in new[] { 2, 3 })
            {
                Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = usuario.Id, DiaSemana = dia, HoraInicio = "08:00", HoraTermino = "12:00" });
                Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = usuario.Id, DiaSemana = dia, HoraInicio = "13:00", HoraTermino = "17:00" });
            }
            var jornada = Cadastro.Salvar(new Deslocamento { IdUsuario = usuario.Id, DataReferencia = "20210607", IdJsonRetorno = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 }).Id, IdTipoStatusAprovacao = 6402 });
            // Four punches on the first day, at 08:00, 12:00, 13:00 and 17:30, give 4:00 plus
            // 4:30, which is the 08:30 of worked hours asserted below.
            foreach (var (apontamento, local, hora) in new[] { (3400, 3500, "08:00"), (3401, 3500, "12:00"), (3401, 3501, "13:00"), (3400, 3501, "17:30") })
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = jornada.Id, Data = "07/06/2021", Hora = hora, IdTipoApontamento = apontamento, IdTipoLocalIntermediario = local, IdStatusLocalIntermediario = 3600 });
            DateTime inicio = new DateTime(2021, 6, 7), fim = new DateTime(2021, 6, 8);
            var servico = Web.Servico;

            // The first row is the day with punches and Id 0. The second row carries the period
            // totals: 08:30 worked, a balance of 08:30 minus 16:00 scheduled, which is -07:30, and
            // one absence of 08:00 for the day without punches.
            var dias = Web.Linhas(servico.SelectGestaoPonto(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim));
            Assert.Equal(new object[] { 0, "07/06/2021", "08:00", "17:30", "08:30", "Pendente" }, new[] { dias[0]["Id"], dias[0]["Data"], dias[0]["Entrada"], dias[0]["Saida"], dias[0]["HorasTrabalhadas"], dias[0]["Status"] });
            Assert.Equal(new object[] { "08:30", "-07:30", 1, "08:00" }, new[] { dias[1]["TotalHorasTrabalhadas"], dias[1]["TotalSaldo"], dias[1]["Faltas"], dias[1]["HorasFaltas"] });

            // The manager writes the empty day's punches, 09:00-12:00 and 13:00-18:00, which is
            // eight hours, with a justification. Read back, the day shows those 08:00 hours, the
            // justification and no absence.
            var terca = new RetornoGestaoPontoDTO { IdEmpresa = empresa.Id, IdUsuario = usuario.Id, Data = "08/06/2021", Entrada = "09:00", InicioIntervalo = "12:00", TerminoIntervalo = "13:00", Saida = "18:00", IdStatus = 10300, IdAprovador = gestor.Id, Justificativa = "Esqueceu" };
            Assert.Equal("Apontamento alterado com sucesso", servico.UpdateGestaoPonto(new List<RetornoGestaoPontoDTO> { terca }).Mensagem);
            var lidos = Web.Dados(servico.SelectGestaoPontoPorIdUsuarioReferencia(usuario.Id, inicio, fim));
            Assert.Equal(new object[] { "09:00", "08:00", "Esqueceu", 0 }, new object[] { lidos[1].Entrada, lidos[1].HorasTrabalhadas, lidos[1].Justificativa, lidos[1].Faltas });
            // Once the saved Id is set, the next writes edit the same day instead of adding
            // another. Here the entry moves to 08:00 and the status changes.
            terca.Id = lidos[1].Id;
            terca.IdStatus = 10202;
            terca.Entrada = "08:00";
            Assert.True(servico.UpdateGestaoPonto(new List<RetornoGestaoPontoDTO> { terca }).Sucesso);
            // A further status is written for the same day, and the listing below shows it as
            // Abonado with the manager as approver.
            terca.IdStatus = 10204;
            Assert.True(servico.UpdateGestaoPonto(new List<RetornoGestaoPontoDTO> { terca }).Sucesso);

            // Filtering by approver instead of by user leaves only the day this manager wrote,
            // with its edited 08:00 entry.
            var aprovado = Assert.Single(Web.Linhas(servico.SelectGestaoPonto(empresa.Id, gestor.Id, null, new[] { gestor.Id }, inicio, fim)));
            Assert.Equal(new object[] { "Abonado", gestor.Nome, "08:00" }, new[] { aprovado["Status"], aprovado["Aprovador"], aprovado["Entrada"] });
            var consolidado = Assert.Single(Web.Linhas(servico.SelectGestaoPontoExtracao(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim)));
            // The export sums the period into one row: 16:00 scheduled, 17:30 worked (08:30 plus
            // 09:00 after the entry moved to 08:00), a 01:30 balance and no absences.
            Assert.Equal(new object[] { "16:00", "17:30", "01:30", 0 }, new[] { consolidado["HorasPrevistas"], consolidado["HorasTrabalhadas"], consolidado["Saldo"], consolidado["Faltas"] });
            Assert.Equal(2, Web.Linhas(servico.SelectGestaoPontoApontamentosExtracao(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim)).Length);

            var espelho = Web.Dados(servico.SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim));
            // The abono PDF rows use h:mm:ss. The first day splits into 04:00:00 in the morning
            // and 04:30:00 in the afternoon. On the second row, the abonado day counts 08:00:00,
            // so the month total is 08:30 plus 08:00, which is 16:30:00.
            Assert.Equal(new object[] { "U1", "06", "04:00:00", "04:30:00", "16:30:00", "08:00:00" }, new object[] { espelho[0].Codigo, espelho[0].MesReferencia, espelho[0].PeriodoManha, espelho[0].PeriodoTarde, espelho[1].HorasTrabalhadasMesAbono, espelho[1].HorasTrabalhadasAbono });
            // Without abono the mirror's month total is the 17:30:00 actually worked.
            Assert.Equal("17:30:00", Web.Dados(servico.SelectGestaoPontoApontamentosEspelhoPonto(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim))[1].HorasTrabalhadasMes);
            Assert.Equal(1800, System.Convert.ToInt32(Web.Linhas(servico.SelectGestaoPontoApontamentosEspelhoPontoAbono(empresa.Id, gestor.Id, new[] { usuario.Id }, null, inicio, fim))[1]["SaldoMesAbono"]));
        }

        [Fact]
        public void OEspelhoMostraOTotalAlemDe24HorasEOSaldoNegativo()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            // Five schedule days of 08:00-16:00, eight hours each, are saved. Three days get
            // stored time-sheet rows, each with punches at 08:00, 12:00, 13:00 and 18:00, which is
            // nine hours.
            foreach (var dia in new[] { 2, 3, 4, 5, 6 })
                Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = usuario.Id, DiaSemana = dia, HoraInicio = "08:00", HoraTermino = "16:00" });
            foreach (var dia in new[] { "07/06/2021", "08/06/2021", "09/06/2021" })
            {
                var folha = Cadastro.Salvar(new WellaNix.GestaoPontos.GestaoPonto { IdUsuario = usuario.Id, IdEmpresa = empresa.Id, Data = dia, IdStatusGestaoPonto = 10300 });
                foreach (var (tipo, hora) in new[] { (9300, "08:00"), (9302, "12:00"), (9303, "13:00"), (9301, "18:00") })
                    Cadastro.Salvar(new WellaNix.GestaoPontos.GestaoPontoApontamento { IdGestaoPonto = folha.Id, IdTipoBatidaPonto = tipo, Hora = hora });
            }
            DateTime inicio = new DateTime(2021, 6, 7), fim = new DateTime(2021, 6, 14);

            var espelho = Web.Dados(Web.Servico.SelectGestaoPontoApontamentosEspelhoPonto(empresa.Id, usuario.Id, new[] { usuario.Id }, null, inicio, fim));
            // Row 0 has a balance of 9 minus 8 hours, 01:00:00. Row 3, a scheduled day without
            // punches, shows -08:00:00. The month total of 3 × 9 = 27:00:00 goes past 24 hours.
            // The month balance is 27 minus 48 scheduled hours (six eight-hour days), -21:00:00.
            // The absences come to 24:00:00, three unpunched days of eight hours.
            Assert.Equal(new[] { "01:00:00", "-08:00:00", "27:00:00", "-21:00:00", "24:00:00" }, new[] { espelho[0].Saldo, espelho[3].Saldo, espelho[0].HorasTrabalhadasMes, espelho[0].SaldoMes, espelho[0].HorasFaltas });
            var pdf = Web.Dados(Web.Servico.SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF(empresa.Id, usuario.Id, new[] { usuario.Id }, null, inicio, fim));
            // The PDF variant gives the same month totals and the same negative balance for the
            // day without punches.
            Assert.Equal(new[] { "27:00:00", "-21:00:00", "-08:00:00" }, new[] { pdf[0].HorasTrabalhadasMesAbono, pdf[0].SaldoMesAbono, pdf[3].SaldoAbono });
        }

        [Fact]
        public void ABatidaEditadaGuardaADataDeAtualizacao()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            var gestor = Cadastro.Usuario(empresa, "s");
            var dia = new RetornoGestaoPontoDTO { IdEmpresa = empresa.Id, IdUsuario = usuario.Id, Data = "08/06/2021", Entrada = "09:00", InicioIntervalo = "12:00", TerminoIntervalo = "13:00", Saida = "18:00", IdStatus = 10300, IdAprovador = gestor.Id };
            // The first write has no Id, so it creates the day and its punches; the created Id is
            // then read from the database.
            Assert.True(Web.Servico.UpdateGestaoPonto(new List<RetornoGestaoPontoDTO> { dia }).Sucesso);
            using (var contexto = new SydeRo.Context())
                dia.Id = contexto.GestaoPontos.Single(g => g.IdUsuario == usuario.Id).Id;
            dia.Entrada = "08:00";

            // Sending the day again with its Id and a new entry time edits that punch, and the
            // edited punch row must now have DataAtualizacao filled.
            Assert.True(Web.Servico.UpdateGestaoPonto(new List<RetornoGestaoPontoDTO> { dia }).Sucesso);
            using (var contexto = new SydeRo.Context())
            {
                var entrada = contexto.GestaoPontoApontamentos.Single(a => a.IdGestaoPonto == dia.Id && a.Hora == "08:00");
                Assert.NotNull(entrada.DataAtualizacao);
            }
        }
    }
}
