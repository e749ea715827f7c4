/*
 * Checks the timesheet reports by storing, through Dia, one trip per user for today with its timed
 * stops. The executor also gets a weekly schedule and a PIS. The service works out each day's
 * hours from the stops and compares them with the schedule for that weekday. It writes the same
 * stops into the detail list, the PDF lines and the AFD, AFDT and ACJEF text lines, so one scene
 * drives every report in the first test. The second test saves a performance chain from check-in
 * to indicator value and reads it back by company.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using WellaNix.PontoEletronico;
using WellaNix.Sports;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The electronic timesheet over SOAP, from the trips and their stops: a user's days, the
    /// company's totals per user, one day's stops, the PDF lines and the fiscal files (AFD, AFDT,
    /// ACJEF); and the students' performance report and the chat list, which has no storage.
    /// </summary>
    [Collection("Servidor")]
    public class PontoEletronicoTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture first. It is not kept.
        /// </summary>
        public PontoEletronicoTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Stores a return JSON, a trip for today with a yyyyMMdd date string and status 6400, and
        /// one stop per tuple. Each stop's image name is "p" plus the first two characters of its
        /// time, so "08:00" gives "p08.jpg". Times shorter than two characters would make Substring
        /// throw.
        /// </summary>
        static Deslocamento Dia(Usuario usuario, params (string Hora, int Apontamento, int Local)[] paradas)
        {
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            var deslocamento = Cadastro.Salvar(new Deslocamento { IdUsuario = usuario.Id, DataReferencia = DateTime.Today.ToString("yyyyMMdd"), GUID = Guid.NewGuid().ToString(), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6400 });
            foreach (var p in paradas)
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = deslocamento.Id, Hora = p.Hora, IdTipoApontamento = p.Apontamento, IdTipoLocalIntermediario = p.Local, IdStatusLocalIntermediario = 3600, Imagem = "p" + p.Hora.Substring(0, 2) + ".jpg" });
            return deslocamento;
        }

        [Fact]
        public void OPontoSomaTurnoMenosAlmocoContraACargaHorariaENosArquivosFiscais()
        {
            var cena = new Cena();
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            using (var contexto = new SydeRo.Context())
            {
                // The fiscal files identify the employee by this PIS. Below, it appears padded to
                // twelve digits as 012345678901.
                contexto.Set<Usuario>().Find(u).PIS = "12345678901";
                contexto.SaveChanges();
            }
            // DayOfWeek counts Sunday as 0, so the stored weekday runs from 1 for Sunday to 7 for
            // Saturday. The 08:00 to 17:00 schedule gives 09:00 of expected hours.
            Cadastro.Salvar(new UsuarioCargaHoraria { IdUsuario = u, DiaSemana = (int)DateTime.Today.DayOfWeek + 1, HoraInicio = "08:00", HoraTermino = "17:00" });
            // The shift from 08:00 to 17:30 is 9h30. Taking out lunch from 12:00 to 13:00 leaves
            // 08:30 worked, which is 00:30 short of the 09:00 scheduled. The expected labels show
            // the second tuple value choosing shift or lunch and the third choosing start or end.
            var dia = Dia(cena.Executor, ("08:00", 3400, 3500), ("12:00", 3401, 3500), ("13:00", 3401, 3501), ("17:30", 3400, 3501));
            // The supervisor's day is a one-hour shift with no schedule, and only the company
            // summary and the files count it.
            Dia(cena.Supervisor, ("09:00", 3400, 3500), ("10:00", 3400, 3501));
            var s = Cena.Servico;
            DateTime hoje = DateTime.Today;
            // The array is indexed by DayOfWeek, so it starts at Sunday. Its spellings without
            // accents are the ones the report is expected to return.
            var semana = new[] { "Domingo", "Segunda", "Terca", "Quarta", "Quinta", "Sexta", "Sabado" }[(int)hoje.DayOfWeek];

            var ponto = Assert.Single(s.SelectPontoEletronico(u, hoje, hoje).Data);
            // The expected row holds the scheduled, worked and difference times, with "Pendente"
            // coming from the trip's 6400 status.
            Assert.Equal(new[] { "09:00", "08:30", "-00:30", "Pendente", semana, hoje.ToString("dd/MM/yyyy") },
                new[] { ponto.HorasPrevistas, ponto.HorasTrabalhadas, ponto.Diferenca, ponto.StatusDeslocamento, ponto.DiaSemanaTrabalhado, ponto.Data });
            var sintetico = s.SelectPontoEletronicoSintetico(e, hoje, hoje);
            Assert.True(sintetico.Sucesso, sintetico.Mensagem);
            Assert.Equal(new[] { "08:30", "01:00" }, new[] { u, cena.Supervisor.Id }.Select(id => sintetico.Data.Single(p => p.IdUsuario == id).HorasTrabalhadas));

            var detalhe = s.SelectPontoEletronicoDetalhe(u, dia.Id);
            Assert.True(detalhe.Sucesso, detalhe.Mensagem);
            Assert.Equal("08:30", detalhe.Data.HorasTrabalhadas);
            Assert.Equal(new[] { "Turno - Inicio", "Almoco - Inicio", "Almoco - Termino", "Turno - Termino" }, detalhe.Data.ListaPontoEletronicoDetalhe.Select(p => p.Tipo).ToArray());
            // The first stop's image is the UrlSelectImagemPonto setting followed by the name
            // built in Dia.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPonto"] + "p08.jpg", detalhe.Data.ListaPontoEletronicoDetalhe[0].Imagem);

            var pdf = Assert.Single(s.SelectPontoEletronicoPDF(u, e, hoje, hoje).Data);
            Assert.Equal(new[] { "08:00", "12:00", "13:00", "17:30", "-00:30" }, new[] { pdf.InicioTurno, pdf.InicioAlmoco, pdf.TerminoAlmoco, pdf.TerminoTurno, pdf.Diferenca });
            // User id 0 returns one PDF line per user of the company, here the executor and the
            // supervisor.
            Assert.Equal(2, s.SelectPontoEletronicoPDF(0, e, hoje, hoje).Data.Count);

            string data = hoje.ToString("ddMMyyyy");
            var afd = Cena.Coluna(s.SelectPontoEletronicoTxt(e, hoje, hoje).Data, "Linha");
            // Six lines are expected in total for the two users' days.
            Assert.Equal(6, afd.Length);
            // The expected ending is record type 3, the date as ddMMyyyy, the time 0800 and the
            // padded PIS. That is 25 characters, so a 34-character line has nine more characters
            // before it.
            Assert.Contains(afd, l => l.EndsWith("3" + data + "0800" + "012345678901") && l.Length == 34);
            // Keeps only the executor's lines by matching the padded PIS.
            var afdt = Cena.Coluna(s.SelectPontoEletronicoAFDT(e, hoje, hoje).Data, "Linha").Where(l => l.Contains("012345678901")).ToArray();
            // Characters 17 to 20 hold the time, and everything from 33 holds the flag. Stops
            // whose third value is 3500 come out as E, and those with 3501 come out as S.
            Assert.Equal(new[] { "0800E", "1200E", "1300S", "1730S" }, afdt.Select(l => l.Substring(17, 4) + l.Substring(33)).ToArray());
            var acjef = s.SelectPontoEletronicoACJEF(e, hoje, hoje);
            // The ACJEF line is expected to end with the PIS, the date, the scheduled start 0800
            // and the worked time 0830.
            Assert.Contains(Cena.Coluna(acjef.Data, "Linha"), l => l.EndsWith("012345678901" + data + "0800" + "0830"));
        }

        [Fact]
        public void PerformanceDosAlunosEConversasSemArmazenamento()
        {
            var cena = new Cena();
            // The evaluation points to this check-in, the student row to the evaluation, and the
            // indicator value to the student row. They must be saved in this order so each id
            // exists before it is used.
            var check = Cadastro.Salvar(new CheckFuncionalidade { IdEmpresa = cena.Empresa.Id, IdCliente = cena.Cliente.Id, IdUsuario = cena.Executor.Id, CheckIn = DateTime.Now });
            var avaliacao = Cadastro.Salvar(new AvaliacaoPerformance { IdCheckFuncionalidade = check.Id, IdEmpresa = cena.Empresa.Id, IdDiretoria = cena.Diretoria.Id, IdRegional = cena.Regional.Id, IdFilial = cena.Filial.Id, IdUsuario = cena.Executor.Id, DataEnvio = DateTime.Today, DataRealizacao = DateTime.Today });
            var aluno = Cadastro.Salvar(new Aluno { Nome = Cadastro.Unico("Aluno "), IdEmpresa = cena.Empresa.Id, IdTipoAluno = 8900 });
            var alunoAvaliado = Cadastro.Salvar(new AvaliacaoPerformanceAluno { IdAvaliacaoPerformance = avaliacao.Id, IdAluno = aluno.Id });
            var velocidade = Cadastro.Salvar(new IndicadorPerformance { Nome = "Velocidade", Sulfixo = "km/h", IdEmpresa = cena.Empresa.Id });
            Cadastro.Salvar(new AvaliacaoPerformanceAlunoIndicador { IdAvaliacaoPerformanceAluno = alunoAvaliado.Id, IdIndicadorPerformance = velocidade.Id, Valor = 21.5m });

            var performance = Cena.Servico.SelectRelatorioPerformance(cena.Empresa.Id);

            Assert.True(performance.Sucesso, performance.Mensagem);
            // Returns one row per student and indicator, with the indicator's suffix carried as
            // stored.
            Assert.Equal(new[] { aluno.Nome + " Velocidade km/h" }, new[] { Cena.Coluna(performance.Data, "Aluno")[0] + " " + Cena.Coluna(performance.Data, "Indicador")[0] + " " + Cena.Coluna(performance.Data, "Sulfixo")[0] });
            Assert.Equal(new[] { 21.5m }, Cena.Numeros(performance.Data, "Valor"));
            var chat = Cena.Servico.SelectConversasChat(cena.Executor.Id, cena.Empresa.Id);
            Assert.True(chat.Sucesso);
            // The chat list is expected to succeed with Data left null, not as an empty list.
            Assert.Null(chat.Data);
        }
    }
}
