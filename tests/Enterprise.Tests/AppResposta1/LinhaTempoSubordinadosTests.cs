/*
 * Checks the manager's team timeline. A promoter is made the manager's subordinate and answers two
 * visits today, at 9:00 and 11:00. The manager answers one visit at 10:00 and must not appear. The
 * 11:00 visit is then given check-in coordinates, network and battery data directly through the
 * data context. The expected outcome is one row for the promoter's day, built from the last
 * check-in, with both visits in time order as its detail.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Avaliacoes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The manager's timeline of the team: ServiceAppResposta.SelectLinhaTempoSubordinados over
    /// JSON, RelatorioBusiness, RelatorioRepositorio and the SelectLinhaTempoSubordinados and
    /// SelectLinhaTempoSubordinadosDetalhe procedures: per subordinate and day the last check-in,
    /// with the day's check-ins as detail. Users who are not subordinates don't show.
    /// </summary>
    [Collection("Servidor")]
    public class LinhaTempoSubordinadosTests
    {
        /// <summary>
        /// Receives the shared fixture; it is not used.
        /// </summary>
        public LinhaTempoSubordinadosTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsCheckInsDoDiaDeCadaSubordinado()
        {
            // The manager's role is discarded. Only the promoter's role is needed for the form and
            // the role name.
            var gestor = App.UsuarioComCargo(out _);
            var promotor = App.UsuarioComCargo(out var cargo);
            // This hierarchy link is what makes the promoter appear in the manager's timeline.
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = promotor.Id, IdSuperior = gestor.Id });
            var questionario = App.Questionario(App.FormularioDoCargo(cargo, "Visita"), "Foto", 1);
            var primeira = App.Resposta(promotor, questionario, App.ClienteDaCarteira(promotor, "Loja 1"), null, DateTime.Today.AddHours(9));
            var segunda = App.Resposta(promotor, questionario, App.ClienteDaCarteira(promotor, "Loja 2"), null, DateTime.Today.AddHours(11));
            // The visit's coordinates, network and battery are written straight into the stored
            // AvaliacaoCliente through the context, and saved before the query runs.
            using (var contexto = new SydeRo.Context())
            {
                var visita = contexto.Set<AvaliacaoCliente>().Find(segunda.IdAvaliacaoCliente);
                visita.LatitudeIn = -22.9;
                visita.LongitudeIn = -43.2;
                visita.RedeIn = "4G";
                visita.BateriaIn = "80%";
                contexto.SaveChanges();
            }
            // The manager's own visit at 10:00 falls between the promoter's two. It must not
            // appear in the team timeline.
            App.Resposta(gestor, questionario, App.ClienteDaCarteira(gestor, "Do gestor"), null, DateTime.Today.AddHours(10));

            // ProximoRegistro=0 asks for the first page. The promoter's two visits on one day
            // collapse into a single row.
            var dia = (JObject)Assert.Single(App.Lista("SelectLinhaTempoSubordinados?IdUsuario=" + gestor.Id + "&ProximoRegistro=0"));
            Assert.Equal(promotor.Id, (int)dia["IdUsuario"]);
            Assert.Equal(promotor.Nome, (string)dia["Usuario"]);
            Assert.Equal(cargo.Nome, (string)dia["Cargo"]);
            Assert.Equal("CheckIn", (string)dia["TipoLinhaTempo"]);
            // The latitude is the one set on the 11:00 visit, so the row reflects the day's last
            // check-in.
            Assert.Equal(-22.9m, (decimal)dia["Latitude"]);
            var detalhe = (JArray)dia["ListaLinhaTempoSubordinadosDetalhe"];
            // The detail lists both visits in time order: "Loja 1" at 9:00, then "Loja 2" at
            // 11:00.
            Assert.Equal(new[] { "Loja 1", "Loja 2" }, new[] { (string)detalhe[0]["Cliente"], (string)detalhe[1]["Cliente"] });
            // The second visit, made without a type argument, is reported with Funcionalidade 902.
            // Its network and battery are the values set through the context.
            Assert.Equal(902, (int)detalhe[1]["Funcionalidade"]);
            Assert.Equal("4G", (string)detalhe[1]["StatusRede"]);
            Assert.Equal("80%", (string)detalhe[1]["StatusBateria"]);
        }
    }
}
