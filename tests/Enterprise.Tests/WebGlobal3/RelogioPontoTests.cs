/*
 * Covers time-clock punches over SOAP. The first test inserts a punch for a user, then corrects
 * its hour and note using only its id. It reads the punch back by day, by reference GUID and
 * through the edit-mirror report. The second test builds a trip with an intermediate stop and
 * changes that stop's status.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.RelogioPontos;
using Xunit;

namespace Enterprise.Tests.WebGlobal3
{
    /// <summary>
    /// The time clock edits of ServiceWebGlobal over SOAP: InsertUpdateRelogioPonto (a punch added from the console,
    /// then its hour corrected), SelectRelogioPontoPorUsuarioDia (by day or by reference GUID) and
    /// SelectRelatorioEspelhoEdicaoRelogioPonto; UpdateStatusLocalIntermediario sets a stop's status.
    /// </summary>
    [Collection("Servidor")]
    public class RelogioPontoTests
    {
        public RelogioPontoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ABatidaIncluidaPeloConsoleECorrigidaVoltaNoDiaENoEspelho()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            // A fresh GUID per run means the lookup by reference can match only the punch made
            // here.
            var referencia = Guid.NewGuid().ToString();
            var servico = Web.Servico;

            // The insert takes the date in compact year-month-day digits and the hour as
            // hours:minutes text.
            var incluida = servico.InsertUpdateRelogioPonto(new RelogioPontoDTO { Data = "20210604", Hora = "08:00", GUIDReferencia = referencia, IdTipoBatidaPonto = Web.Valor(), IdUsuario = usuario.Id, IdEmpresa = usuario.IdEmpresa.Value });

            Assert.Equal("incluído com sucesso!", incluida.Mensagem);
            // Data in the insert's reply holds the new punch id, which comes back untyped and is
            // therefore converted.
            var id = Convert.ToInt32(incluida.Data);
            // Only Id, Hora and Observacao are sent. The day and user lookups below still find the
            // punch, so the update keeps its date and user.
            Assert.Equal("alterado com sucesso!", servico.InsertUpdateRelogioPonto(new RelogioPontoDTO { Id = id, Hora = "08:05", Observacao = "Atraso do ônibus" }).Mensagem);
            // The day query takes the date in dashed year-month-day form, unlike the insert. A
            // null reference means the search goes by user and day alone.
            var doDia = Assert.Single(Web.Dados(servico.SelectRelogioPontoPorUsuarioDia(null, "2021-06-04", usuario.Id)));
            Assert.Equal("08:05", doDia.Hora);
            // A punch added through this service reports the network status "Plataforma Web".
            Assert.Equal("Plataforma Web", doDia.StatusRede);
            Assert.Equal(id, Assert.Single(Web.Dados(servico.SelectRelogioPontoPorUsuarioDia(referencia, "2021-06-04", usuario.Id))).Id);
            // The next day has no punches, which shows the day filter excludes other dates.
            Assert.Empty(Web.Dados(servico.SelectRelogioPontoPorUsuarioDia(null, "2021-06-05", usuario.Id)));
            var espelho = Web.Dados(servico.SelectRelatorioEspelhoEdicaoRelogioPonto(id));
            Assert.Equal("Atraso do ônibus", espelho.Observacao);
            // The mirror report gives the date back in the same compact form the insert used.
            Assert.Equal("20210604", espelho.Data);
        }

        [Fact]
        public void OStatusDoLocalIntermediarioMuda()
        {
            var usuario = Cadastro.Usuario(Cadastro.Empresa(), "s");
            // The trip row points at a stored JsonRetorno, so that row is created first.
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = Web.Valor() });
            var deslocamento = Cadastro.Salvar(new WellaNix.PontoEletronico.Deslocamento { IdUsuario = usuario.Id, IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 3601 });
            // The stop starts with the same status value as its trip, and the call below sets it
            // to 3605.
            var local = Cadastro.Salvar(new WellaNix.PontoEletronico.LocalIntermediario { IdDeslocamento = deslocamento.Id, IdTipoApontamento = Web.Valor(), IdTipoLocalIntermediario = Web.Valor(), IdStatusLocalIntermediario = 3601 });

            var retorno = Web.Servico.UpdateStatusLocalIntermediario(local.Id, 3605);

            // The call's data is the name of the status it set, as text, and the stored stop then
            // holds 3605.
            Assert.Equal("Cancelado", Web.Dados(retorno));
            Assert.Equal(3605, Web.Ler<WellaNix.PontoEletronico.LocalIntermediario>(local.Id).IdStatusLocalIntermediario);
        }
    }
}
