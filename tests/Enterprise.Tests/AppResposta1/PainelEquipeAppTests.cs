/*
 * Sets up a manager with two subordinates. The first gets two answers and a located check-in
 * today, and the second gets an absence that spans today. The test then reads the panel list, its
 * paged, check-in-filtered and name-searched forms, and the first subordinate's location detail.
 * All reads go through App against the shared server, with today passed as yyyy-MM-dd.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Global;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// The team panel in the app: each subordinate's first check-in, visits and absences of the
    /// day with the colour the repository gives, paged and filtered by check-in, searched by
    /// name, and one user's location records of the day (PainelEquipeBusiness,
    /// PainelEquipeRepositorio and their procedures).
    /// </summary>
    [Collection("Servidor")]
    public class PainelEquipeAppTests
    {
        /// <summary>
        /// xUnit injects the collection's server fixture. The body leaves it unused because the
        /// tests only need the server to be running.
        /// </summary>
        public PainelEquipeAppTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOStatusDoDiaDeCadaSubordinado()
        {
            var gestor = App.UsuarioComCargo(out var cargo);
            var ana = App.Subordinado(gestor, "Ana");
            var beto = App.Subordinado(gestor, "Beto");
            var questionario = App.Questionario(App.FormularioDoCargo(cargo, "Visita"), "Foto", 1);
            var cliente = App.ClienteDaCarteira(ana, "Loja Norte");
            // This answer at 08:15 is the day's first, so the panel reports 08:15 as the status.
            // The 10:00 answer after it brings the result count to "2".
            App.Resposta(ana, questionario, cliente, null, DateTime.Today.AddHours(8).AddMinutes(15));
            App.Resposta(ana, questionario, cliente, null, DateTime.Today.AddHours(10));
            var atestado = Cadastro.Salvar(new TipoUsuarioAfastamento { Nome = "Atestado médico", IdEmpresa = cargo.IdEmpresa });
            // The absence runs from yesterday to tomorrow, so today falls inside it. This
            // subordinate has no answers, so the panel shows it with "--:--" and the absence
            // entry.
            Cadastro.Salvar(new UsuarioAfastamento { IdUsuario = beto.Id, IdTipoUsuarioAfastamento = atestado.Id, DataInicio = DateTime.Today.AddDays(-1), DataFim = DateTime.Today.AddDays(1), Observacao = "Atestado" });
            var json = App.Json();
            // The location is tied to the client so the detail can return the client's name
            // alongside the battery text.
            var local = Cadastro.Salvar(new LocalizacaoUsuarioNovo { IdUsuario = ana.Id, IdEmpresa = cargo.IdEmpresa, Latitude = -23.1, Longitude = -46.2, StatusBateria = "90%", IdJsonRetorno = json.Id, IdTipoLocalizacao = 3301, IdCliente = cliente.Id });
            using (var contexto = new SydeRo.Context())
            {
                // The inclusion time is overwritten through the context after saving, so the
                // detail's Horas is a fixed 08:15 instead of the moment the test ran.
                contexto.Set<LocalizacaoUsuarioNovo>().Find(local.Id).DataInclusao = DateTime.Today.AddHours(8).AddMinutes(15);
                contexto.SaveChanges();
            }
            var dia = "&Data=" + DateTime.Today.ToString("yyyy-MM-dd");
            var id = "?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + gestor.Id + dia;

            var equipe = App.Lista("SelectPainelEquipeApp" + id);
            // The panel lists both subordinates in creation order. The manager is not among them.
            Assert.Equal(new[] { ana.Id, beto.Id }, equipe.Select(u => (int)u["IdUsuario"]));
            Assert.Equal("#93BE52", (string)equipe[0]["Cor"]);
            Assert.Equal("08:15", (string)Assert.Single((JArray)equipe[0]["ListaStatus"])["Valor"]);
            Assert.Equal("2", (string)Assert.Single((JArray)equipe[0]["ListaResultado"])["Valor"]);
            Assert.Equal("#1d2124", (string)equipe[1]["Cor"]);
            Assert.Equal("--:--", (string)Assert.Single((JArray)equipe[1]["ListaStatus"])["Valor"]);
            var afastamento = Assert.Single((JArray)equipe[1]["ListaAfastamento"]);
            Assert.Equal("Atestado médico", (string)afastamento["NomeTipo"]);
            Assert.Equal("Atestado", (string)afastamento["Valor"]);

            // Rows 2 to 2 with FlagCheckin=0 select only the second row of the full list, which is
            // the subordinate without a check-in.
            var pagina = "&IdFilial=0&RegistroInicio=2&RegistroFim=2&FlagCheckin=0";
            Assert.Equal(beto.Id, (int)Assert.Single(App.Lista("SelectPainelEquipePrincipalAppDemanda" + id + pagina))["IdUsuario"]);
            // FlagCheckin=1 keeps only users who checked in today. A 1 to 10 window therefore
            // returns the first subordinate alone.
            pagina = "&IdFilial=0&RegistroInicio=1&RegistroFim=10&FlagCheckin=1";
            Assert.Equal(ana.Id, (int)Assert.Single(App.Lista("SelectPainelEquipePrincipalAppDemanda" + id + pagina))["IdUsuario"]);
            Assert.Equal(beto.Id, (int)Assert.Single(App.Lista("SelectPainelEquipePrincipalAppDemandaBusca" + id + "&CampoBusca=Beto&IdFilial=0"))["IdUsuario"]);

            // The detail lists the day's location records of one user. The single record is
            // numbered Ordem 1.
            var ponto = (JObject)Assert.Single(App.Lista("SelectPainelEquipeDetalhe?IdEmpresa=" + cargo.IdEmpresa + "&IdUsuario=" + ana.Id + dia));
            Assert.Equal(1, (int)ponto["Ordem"]);
            Assert.Equal("08:15", (string)ponto["Horas"]);
            Assert.Equal("CheckIn", (string)ponto["TipoLocalizacao"]);
            Assert.Equal("Loja Norte", (string)ponto["Cliente"]);
            Assert.Equal("90%", (string)ponto["StatusBateria"]);
        }
    }
}
