/*
 * Builds a supervisor over two team members and gives the first a workday schedule for today, one
 * trip with four clock points and an occurrence. It then checks the member's own reads and the
 * supervisor's team views for the current month. The second member has no records and serves as
 * the empty case.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico2;
using WellaNix.PontoEletronico;
using WellaNix.Avaliacoes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// The time clock in the app: the user's trips with their stops (SelectDeslocamentoApp) and
    /// occurrences (SelectOcorrenciaPontoEletronico), and the supervisor's view of the team's clock
    /// notes and month hours (SelectApontamentoSubordinados, its pages SelectApontamentoSubordinadosDemanda
    /// and its days SelectApontamentoSubordinadosDetalhe).
    /// </summary>
    [Collection("Servidor")]
    public class PontoEquipeTests
    {
        public PontoEquipeTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void ODiaDoSubordinadoComAlmocoContraACargaHoraria()
        {
            var empresa = Cadastro.Empresa();
            var supervisor = Cadastro.Usuario(empresa, "s");
            // Sorting by name gives the order the team views are expected to return, so equipe[0]
            // is their first row.
            var equipe = new[] { Cadastro.Usuario(empresa, "s"), Cadastro.Usuario(empresa, "s") }.OrderBy(u => u.Nome).ToArray();
            foreach (var membro in equipe)
                Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = membro.Id, IdSuperior = supervisor.Id });
            var u = equipe[0];
            var hoje = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so adding 1 stores the day numbered from 1. The span
            // 08:00 to 17:00 gives a nine-hour load, shown below as 09:00.
            Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = u.Id, DiaSemana = (int)hoje.DayOfWeek + 1, HoraInicio = "08:00", HoraTermino = "17:00" });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            var dia = Cadastro.Salvar(new Deslocamento { IdUsuario = u.Id, DataReferencia = hoje.ToString("yyyyMMdd"), GUID = Guid.NewGuid().ToString(), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6400 });
            // The assertions read these four times as arrival, lunch out, lunch back and exit.
            // That gives 4:00 plus 4:30 = 08:30 worked.
            foreach (var p in new[] { ("08:00", 3400, 3500), ("12:00", 3401, 3500), ("13:00", 3401, 3501), ("17:30", 3400, 3501) })
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = dia.Id, Data = hoje.ToString("dd/MM/yyyy"), Hora = p.Item1, IdTipoApontamento = p.Item2, IdTipoLocalIntermediario = p.Item3, IdStatusLocalIntermediario = 3600, GUID = Guid.NewGuid().ToString() });
            Cadastro.Salvar(new OcorrenciaPontoEletronico { IdUsuario = u.Id, IdEmpresa = empresa.Id, Imagem = "o.jpg", Observacao = "Esqueci", GUID = "g" });
            var periodo = "&Mes=" + hoje.Month + "&Ano=" + hoje.Year;

            var deslocamento = Assert.Single(App.Lista("SelectDeslocamentoApp?IdUsuario=" + u.Id));
            Assert.Equal(new[] { hoje.ToString("yyyyMMdd"), "08:00", "17:30" }, new[] { "DataReferencia", "HoraChegada", "HoraSaida" }.Select(c => (string)deslocamento[c]));
            Assert.Equal(new[] { "08:00", "12:00", "13:00", "17:30" }, App.Campo(deslocamento["ListaLocalIntermediario"].ToArray(), "Hora"));
            Assert.Equal(dia.GUID, (string)deslocamento["ListaLocalIntermediario"][0]["GUIDDeslocamento"]);
            var ocorrencia = Assert.Single(App.Lista("SelectOcorrenciaPontoEletronico?IdEmpresa=" + empresa.Id + "&IdUsuario=" + u.Id));
            // The image comes back prefixed with the UrlSelectImagemOcorrenciaPonto app setting.
            Assert.Equal(new[] { ConfigurationManager.AppSettings["UrlSelectImagemOcorrenciaPonto"] + "o.jpg", "Esqueci" }, new[] { (string)ocorrencia["Imagem"], (string)ocorrencia["Observacao"] });

            var apontamentos = App.Lista("SelectApontamentoSubordinados?IdUsuario=" + supervisor.Id + periodo);
            Assert.Equal(equipe.Select(m => m.Nome), App.Campo(apontamentos, "Nome"));
            // The balance is worked minus load: 08:30 - 09:00 = -00:30. The second member, with no
            // points, gets FlagHoraChegada False.
            Assert.Equal(new[] { "08:00", "12:00", "13:00", "17:30", "09:00", "08:30", "-00:30", "True", "False" },
                new[] { "HoraChegada", "HoraSaidaAlmoco", "HoraVoltaAlmoco", "HoraSaida", "CargaHorariaMes", "HorasTrabalhadasMes", "SaldoMes", "FlagHoraSaida" }.Select(c => (string)apontamentos[0][c])
                .Concat(new[] { (string)apontamentos[1]["FlagHoraChegada"] }));
            Assert.Equal("00:00", (string)apontamentos[1]["HorasTrabalhadasMes"]);
            // Records 2 to 2 make a page of one row: the second member in name order.
            Assert.Equal(new[] { equipe[1].Id }, App.Lista("SelectApontamentoSubordinadosDemanda?IdUsuario=" + supervisor.Id + periodo + "&RegistroInicio=2&RegistroFim=2").Select(a => (int)a["IdUsuario"]));

            var detalhe = Assert.Single(App.Lista("SelectApontamentoSubordinadosDetalhe?IdUsuario=" + supervisor.Id + periodo));
            // The percentage is worked over load: 8.5 / 9 = 94.44%. The excess percentage is 0.00,
            // and 6400 is the trip's approval status as saved.
            Assert.Equal(new[] { u.Id.ToString(), dia.Id.ToString(), hoje.ToString("dd/MM/yyyy"), "08:30", "09:00", "-00:30", "94.44", "0.00", "6400" },
                new[] { "IdUsuario", "IdDeslocamento", "Data", "HorasTrabalhadas", "CargaHoraria", "HorasSaldo", "PorcentagemHorasTrabalhadas", "PorcentagemExcedenteHorasTrabalhadas", "IdTipoStatusAprovacao" }.Select(c => (string)detalhe[c]));
        }
    }
}
