/*
 * Seeds sports data through Cadastro and reads or posts it through the ServiceAppSports JSON
 * service, checking filters, order, paging and the URLs built from appSettings. Lista, Escola and
 * Post are the shared helpers. Lista takes the Lista array from a GET reply, Escola saves a school
 * and may enrol a student in it, and Post saves a feed entry, sets its age and shows it at one
 * school. Most rows belong to a company made for the test. Leagues and domain values are not tied
 * to a company, so those checks look for their own entry with Contains or expect a fixed list.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Clientes;
using WellaNix.DocumentoAssinaturas;
using WellaNix.Feed;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.AppEnvioSportsUsuario
{
    /// <summary>
    /// The sports app's other reads and sends over JSON (ServiceAppSports): the school feed with its
    /// comments and likes, methodology readings, the student's lessons of a day, a teacher's agenda
    /// students, evaluation tabs, TacticUp tests, campaigns, the guardian's slips and documents,
    /// domain values, leagues and clubs.
    /// </summary>
    [Collection("Servidor")]
    public class SportsAppTests
    {
        public SportsAppTests(ServidorFixture servidor)
        {
        }

        static JToken Lista(string caminho)
        {
            // Uses GET, not POST: the path already carries the query string built by the caller,
            // and only the Lista array of the reply data is kept.
            return App.Dados(App.Get("ServiceAppSports.svc/" + caminho))["Lista"];
        }

        static Cliente Escola(Empresa empresa, Aluno aluno = null)
        {
            var escola = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
            // Without a student the school stands alone, which the feed test uses for a school
            // whose posts must not show.
            if (aluno != null)
                Cadastro.Salvar(new AlunoCliente { IdAluno = aluno.Id, IdCliente = escola.Id });
            return escola;
        }

        static Feed Post(Empresa empresa, Cliente escola, string titulo, DateTime quando)
        {
            // Each post gets a new author user. DataInclusao is changed after the save through
            // App.Mudar, so the quando argument sets the post's age that the feed order follows.
            var feed = App.Mudar(Cadastro.Salvar(new Feed { Titulo = titulo, Descricao = "Texto " + titulo, IdEmpresa = empresa.Id, IdUsuario = Cadastro.Usuario(empresa, "x").Id }), f => f.DataInclusao = quando);
            // The FeedCliente link ties the post to a school; a post linked only to an unattended
            // school is left out of the student's feed.
            Cadastro.Salvar(new FeedCliente { IdFeed = feed.Id, IdCliente = escola.Id });
            return feed;
        }

        [Fact]
        public void FeedDasEscolasDoAlunoComComentariosCurtidasEMidias()
        {
            var empresa = Cadastro.Empresa();
            var aluno = SportsPerfilTests.Aluno(empresa, "Ana");
            var responsavel = SportsPerfilTests.Responsavel(empresa, aluno);
            var escola = Escola(empresa, aluno);
            var antigo = Post(empresa, escola, "Antigo", DateTime.Now.AddDays(-2));
            var novo = Post(empresa, escola, "Novo", DateTime.Now.AddDays(-1));
            // This post is the newest of all, but it belongs to a school the student doesn't
            // attend, so the feed must leave it out.
            Post(empresa, Escola(empresa), "Outra escola", DateTime.Now);
            Cadastro.Salvar(new FeedMidia { IdFeed = antigo.Id, IdUsuario = antigo.IdUsuario, IdEmpresa = empresa.Id, Arquivo = "foto.jpg", Guid = "g" });
            // The guardian's comment is saved before the student's, so it is listed first.
            Cadastro.Salvar(new FeedComentario { IdFeed = antigo.Id, IdResponsavel = responsavel.Id, Comentario = "Parabéns" });

            var comentou = App.Post("ServiceAppSports.svc/InsertFeedComentario", new { IdFeed = antigo.Id, IdAluno = aluno.Id, Comentario = "Valeu" });
            var curtiu = App.Post("ServiceAppSports.svc/InsertFeedCurtida", new { IdFeed = novo.Id, IdAluno = aluno.Id });
            App.Post("ServiceAppSports.svc/InsertFeedCurtida", new { IdFeed = antigo.Id, IdAluno = aluno.Id });
            // The older post is liked a second time. The second like undoes the first, which is
            // why the older post ends unliked with 0 likes while the newer one has 1.
            App.Post("ServiceAppSports.svc/InsertFeedCurtida", new { IdFeed = antigo.Id, IdAluno = aluno.Id });
            // IdUsuarioLogado is the student, and this decides Curtido and
            // ComentarioUsuarioLogado. ProximoRegistro 0 asks for the first page.
            var feed = Lista("SelectFeed?IdAluno=" + aluno.Id + "&IdUsuarioLogado=" + aluno.Id + "&ProximoRegistro=0");
            // ProximoRegistro 1 skips one entry, so of the two posts only the older one is left.
            var pagina2 = Lista("SelectFeed?IdAluno=" + aluno.Id + "&IdUsuarioLogado=" + aluno.Id + "&ProximoRegistro=1");
            // Comments are listed oldest first, so skipping one leaves the student's comment. Its
            // Linha is 2 because rows are counted over the whole list starting at 1.
            var comentarios = Lista("SelectFeedComentario?IdFeed=" + antigo.Id + "&IdUsuarioLogado=" + aluno.Id + "&ProximoRegistro=1");

            Assert.True((bool)comentou["Sucesso"], (string)comentou["Mensagem"]);
            Assert.True((bool)curtiu["Sucesso"], (string)curtiu["Mensagem"]);
            // Newest first, and only posts from the student's own school.
            Assert.Equal(new[] { "Novo", "Antigo" }, feed.Select(f => (string)f["Titulo"]));
            Assert.Equal(escola.Nome, (string)feed[0]["Escola"]);
            Assert.True((bool)feed[0]["Curtido"]);
            Assert.Equal(1, (int)feed[0]["QtdeCurtidas"]);
            Assert.False((bool)feed[1]["Curtido"]);
            Assert.Equal(0, (int)feed[1]["QtdeCurtidas"]);
            Assert.Equal(new[] { "Parabéns", "Valeu" }, feed[1]["ListaComentarios"].Select(c => (string)c["Comentario"]));
            // Usuario is the commenter's name: the guardian's for the first comment and the
            // student's for the second; only the second is flagged as the logged user's.
            Assert.Equal(new[] { "Rosa", "Ana" }, feed[1]["ListaComentarios"].Select(c => (string)c["Usuario"]));
            Assert.Equal(new[] { false, true }, feed[1]["ListaComentarios"].Select(c => (bool)c["ComentarioUsuarioLogado"]));
            // Media files come back as the stored name prefixed with UrlSelectArquivoFeed.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectArquivoFeed"] + "foto.jpg", (string)Assert.Single(feed[1]["ListaMidias"])["Arquivo"]);
            Assert.Equal("Antigo", (string)Assert.Single(pagina2)["Titulo"]);
            Assert.Equal("Valeu", (string)Assert.Single(comentarios)["Comentario"]);
            Assert.Equal(2, (int)comentarios[0]["Linha"]);
        }

        [Fact]
        public void DoisAlunosCurtemOMesmoPostCadaUmComSuaCurtida()
        {
            var empresa = Cadastro.Empresa();
            var ana = SportsPerfilTests.Aluno(empresa, "Ana");
            var bia = SportsPerfilTests.Aluno(empresa, "Bia");
            // Only the first student is enrolled at the school, yet the second can still like the
            // post.
            var post = Post(empresa, Escola(empresa, ana), "Jogo", DateTime.Now);

            foreach (var aluno in new[] { ana, bia })
                Assert.True((bool)App.Post("ServiceAppSports.svc/InsertFeedCurtida", new { IdFeed = post.Id, IdAluno = aluno.Id })["Sucesso"]);

            // Each like is its own active row keyed by student; IdAluno is nullable, hence the
            // int?[] array.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(new int?[] { ana.Id, bia.Id }, contexto.FeedCurtida.Where(c => c.IdFeed == post.Id && c.Ativo).Select(c => c.IdAluno).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void LeituraDaMetodologiaEGravadaUmaVezPorGuid()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "x");
            var metodologia = Cadastro.Salvar(new Metodologia { Titulo = "Método", Ordem = 1, IdEmpresa = empresa.Id });
            var guid = Guid.NewGuid().ToString();
            // Both calls use the same GUID, and the reading times travel day first.
            Func<JObject> ler = () => App.Post("ServiceAppSports.svc/InsertMetodologiaLeitura", new
            {
                IdMetodologia = metodologia.Id, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, GUID = guid,
                InicioLeitura = "10/03/2026 10:00:00", TerminoLeitura = "10/03/2026 10:20:00", DocumentoLido = true,
            });

            var resposta = ler();
            var repetida = ler();

            Assert.True((bool)resposta["Sucesso"], (string)resposta["Mensagem"]);
            // The success message is the text key txtLeituraMetodologia, not a sentence.
            Assert.Equal("txtLeituraMetodologia", (string)resposta["Mensagem"]);
            Assert.True((bool)repetida["Sucesso"]);
            using (var contexto = new SydeRo.Context())
            {
                // Single shows the repeated GUID, though reported as success, wrote no second row.
                var leitura = contexto.MetodologiaLeituras.Single(m => m.GUID == guid);
                Assert.Equal(new DateTime(2026, 3, 10, 10, 20, 0), leitura.TerminoLeitura);
                Assert.True(leitura.DocumentoLido);
                // The stored JsonRetorno keeps the raw body, so the guid is found inside its Json.
                Assert.Contains(guid, contexto.JsonRetorno.Find(leitura.IdJsonRetorno).Json);
            }
        }

        [Fact]
        public void AulasDoDiaDoAlunoComOsExerciciosDoPlanoEAgendaDoProfessor()
        {
            var empresa = Cadastro.Empresa();
            var aluno = SportsPerfilTests.Aluno(empresa, "Caio");
            var professor = Cadastro.Usuario(empresa, "x");
            var turma = Cadastro.Salvar(new Turma { Nome = "Sub-11", IdEmpresa = empresa.Id });
            Cadastro.Salvar(new AlunoTurma { IdAluno = aluno.Id, IdTurma = turma.Id });
            var tipo = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Treino", Cor = "#00FF00", Aula = true, IdEmpresa = empresa.Id });
            var dia = new DateTime(2026, 4, 7, 9, 0, 0);
            var agenda = Cadastro.Salvar(new AgendaSports { DataInicio = dia, DataTermino = dia.AddHours(1), IdTipoAgendaSports = tipo.Id, IdTurma = turma.Id, IdUsuario = professor.Id });
            // The same class's session on the next day, which the query for the day must skip.
            Cadastro.Salvar(new AgendaSports { DataInicio = dia.AddDays(1), DataTermino = dia.AddDays(1), IdTipoAgendaSports = tipo.Id, IdTurma = turma.Id });
            // A session with no class, three hours after the training, of a type without Aula; it
            // reaches the student only through the AgendaAlunoSports link below.
            var avulsa = Cadastro.Salvar(new AgendaSports { DataInicio = dia.AddHours(3), DataTermino = dia.AddHours(4), IdTipoAgendaSports = Cadastro.Salvar(new TipoAgendaSports { Descricao = "Reunião", Cor = "#FF0000", IdEmpresa = empresa.Id }).Id, IdUsuario = professor.Id });
            Cadastro.Salvar(new AgendaAlunoSports { IdAgendaSports = avulsa.Id, IdAluno = aluno.Id });
            var objetivo = Cadastro.Salvar(new ObjetivoAula { Nome = "Passe", IdEmpresa = empresa.Id });
            // The plan ties exercises to the class and the day; DataReferencia is the date without
            // a time.
            var plano = Cadastro.Salvar(new PlanoAula { IdTurma = turma.Id, IdObjetivoAula = objetivo.Id, DataReferencia = dia.Date, IdEmpresa = empresa.Id });
            var exercicio = Cadastro.Salvar(new Exercicio
            {
                Descricao = "Rondo", IdObjetivoAula = objetivo.Id, IdEmpresa = empresa.Id,
                IdCategoriaTurma = Cadastro.Salvar(new CategoriaTurma { Nome = "Base", IdEmpresa = empresa.Id }).Id,
                IdTipoExercicio = Cadastro.Salvar(new TipoExercicio { Nome = "Técnico", IdEmpresa = empresa.Id }).Id,
            });
            Cadastro.Salvar(new PlanoAulaExercicio { IdPlanoAula = plano.Id, IdExercicio = exercicio.Id, Ordem = 1 });
            Cadastro.Salvar(new ExercicioImagem { IdExercicio = exercicio.Id, Imagem = "rondo.png", GUID = "r" });

            // Data goes year first here, while the app's posts send day-first strings.
            var aulas = Lista("SelectPlanoAulaAluno?IdEmpresa=" + empresa.Id + "&IdAluno=" + aluno.Id + "&Data=2026-04-07");
            var agendaProfessor = Lista("SelectAgendaAlunoSportsApp?IdEmpresa=" + empresa.Id + "&IdUsuario=" + professor.Id);

            // Both the class session and the student's own session are returned, in start order:
            // 09:00, then 12:00.
            Assert.Equal(new[] { agenda.Id, avulsa.Id }, aulas.Select(a => (int)a["Id"]));
            Assert.Equal("Treino", (string)aulas[0]["Tipo"]);
            Assert.Equal("Sub-11", (string)aulas[0]["Turma"]);
            Assert.Equal("#00FF00", (string)aulas[0]["Cor"]);
            Assert.True((bool)aulas[0]["Aula"]);
            // Exercises come from the class's plan for that day, with the exercise type's name and
            // images prefixed by UrlSelectImagemPlanoAula.
            var treino = Assert.Single(aulas[0]["ListaExercicio"]);
            Assert.Equal("Rondo", (string)treino["Descricao"]);
            Assert.Equal("Técnico", (string)treino["TipoExercicio"]);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPlanoAula"] + "rondo.png", (string)Assert.Single(treino["ListaExercicioImagem"])["Imagem"]);
            // The standalone session has Aula false, and its exercise list is empty rather than
            // missing.
            Assert.False((bool)aulas[1]["Aula"]);
            Assert.Empty(aulas[1]["ListaExercicio"]);
            // The teacher's agenda query returns only the direct student links, so the class
            // session does not appear even though it is the teacher's.
            var vinculo = Assert.Single(agendaProfessor);
            Assert.Equal(avulsa.Id, (int)vinculo["IdAgendaSports"]);
            Assert.Equal(aluno.Id, (int)vinculo["IdAluno"]);
        }

        [Fact]
        public void TabsTestesTacticUpECampanhasDoAluno()
        {
            var empresa = Cadastro.Empresa();
            var aluno = SportsPerfilTests.Aluno(empresa, "Duda");
            var fisico = Cadastro.Salvar(new TipoTabPerformance { Nome = "Físico", Ordem = 2, IdEmpresa = empresa.Id });
            // This tab is saved after the Ordem 2 tab, so the expected order shows that tabs sort
            // by Ordem, not by insertion.
            var tecnico = Cadastro.Salvar(new TipoTabPerformance { Nome = "Técnico", Ordem = 1, IdEmpresa = empresa.Id });
            var pendente = Cadastro.Salvar(new TesteTacticUp { Codigo = "T1", IdAluno = aluno.Id, IdTipoStatusTesteTacticUp = (int)EnumTipoStatusTesteTacticUp.Pendente, URLTeste = "http://teste/1" });
            // A finished test, which the Pendente filter leaves out.
            Cadastro.Salvar(new TesteTacticUp { Codigo = "T2", IdAluno = aluno.Id, IdTipoStatusTesteTacticUp = (int)EnumTipoStatusTesteTacticUp.Realizado });
            // This campaign started yesterday and has no DataTermino, so it is current; the next
            // one ended last month and must not show.
            Cadastro.Salvar(new CampanhaSports { Nome = "Matrículas", Texto = "Abertas", Imagem = "c.png", DataInicio = DateTime.Today.AddDays(-1), IdEmpresa = empresa.Id });
            Cadastro.Salvar(new CampanhaSports { Nome = "Passada", DataInicio = DateTime.Today.AddMonths(-2), DataTermino = DateTime.Today.AddMonths(-1), IdEmpresa = empresa.Id });

            var tabs = Lista("SelectTabAvaliacaoAluno?IdAluno=" + aluno.Id);
            var testes = Lista("SelectTesteTacticUpPorIdTipoStatus?IdAluno=" + aluno.Id + "&IdTipoStatus=" + (int)EnumTipoStatusTesteTacticUp.Pendente);
            // Android=true selects the Android image URL setting checked below.
            var campanhas = Lista("SelectCampanhaApp?IdEmpresa=" + empresa.Id + "&IdAluno=" + aluno.Id + "&Aluno=true&Android=true");

            Assert.Equal(new[] { tecnico.Id, fisico.Id }, tabs.Select(t => (int)t["Id"]));
            Assert.Equal("Técnico", (string)tabs[0]["Nome"]);
            var teste = Assert.Single(testes);
            Assert.Equal(pendente.Id, (int)teste["Id"]);
            Assert.Equal("http://teste/1", (string)teste["URLTeste"]);
            Assert.Equal("Duda", (string)teste["Aluno"]);
            // The student's photo is returned as UrlSelectImagemAluno plus the file name.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemAluno"] + "a.png", (string)teste["ImagemAluno"]);
            var campanha = Assert.Single(campanhas);
            Assert.Equal("Matrículas", (string)campanha["Nome"]);
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemCampanhaSportsAndroid"] + "c.png", (string)campanha["Imagem"]);
        }

        [Fact]
        public void BoletosEDocumentosDosAlunosDoResponsavel()
        {
            var empresa = Cadastro.Empresa();
            var ana = SportsPerfilTests.Aluno(empresa, "Ana");
            var bia = SportsPerfilTests.Aluno(empresa, "Bia");
            var outro = SportsPerfilTests.Aluno(empresa, "Zeca");
            // The guardian of the first two students only; the third student's slips and documents
            // must not show.
            var responsavel = SportsPerfilTests.Responsavel(empresa, ana, bia);
            var escola = Escola(empresa);
            var usuario = Cadastro.Usuario(empresa, "x");
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "B", IdEmpresa = empresa.Id });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30", IdFormaPagamento = forma.Id, IdTipoPagamento = (int)EnumFormaPagamento.Boleto, IdEmpresa = empresa.Id });
            // Each call makes a sale for the student at the school and its cash-flow entry with
            // the slip link, both overdue, with value 100.
            Func<Aluno, DateTime, string, FluxoCaixa> parcela = (aluno, vencimento, boleto) =>
            {
                var venda = Cadastro.Salvar(new VendaSports { IdAluno = aluno.Id, IdCliente = escola.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = condicao.Id, DataVencimento = vencimento, IdStatusPagamento = (int)EnumTipoStatusPagamento.Vencido });
                return Cadastro.Salvar(new FluxoCaixa { IdVendaSports = venda.Id, IdTipoFluxoCaixa = (int)EnumTipoFluxoCaixa.Entrada, DataVencimento = vencimento, IdTipoStatusPagamento = (int)EnumTipoStatusPagamento.Vencido, Valor = 100, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = escola.Id, Boleto = boleto });
            };
            var marco = parcela(bia, new DateTime(2026, 3, 10), "http://boleto/b3");
            var fevereiro = parcela(ana, new DateTime(2026, 2, 10), "http://boleto/a2");
            // Due after DataTermino, so it falls outside the range.
            parcela(ana, new DateTime(2026, 5, 10), "http://boleto/a5");
            // Inside the range but with no slip link, and it is absent from the result.
            parcela(ana, new DateTime(2026, 2, 15), null);
            // The unrelated student's slip is in range, but the guardian's query must skip it.
            parcela(outro, new DateTime(2026, 2, 10), "http://boleto/z2");
            Func<Aluno, int, DocumentoAssinaturaSports> documento = (aluno, tipo) => Cadastro.Salvar(new DocumentoAssinaturaSports
            {
                Nome = "Doc " + aluno.Nome, IdTipoDocumentoAssinatura = tipo, URLDocumento = aluno.Nome + ".pdf", IdEmpresa = empresa.Id, IdAluno = aluno.Id,
                IdStatusDocumentoAssinatura = (int)EnumStatusDocumentoAssinatura.Pendente, GUID = Guid.NewGuid().ToString(), MesReferencia = 3, AnoReferencia = 2026,
            });
            var contratoAna = documento(ana, (int)EnumTipoDocumentoAssinatura.Contrato);
            var contratoBia = documento(bia, (int)EnumTipoDocumentoAssinatura.Contrato);
            documento(ana, (int)EnumTipoDocumentoAssinatura.Holerite);
            documento(outro, (int)EnumTipoDocumentoAssinatura.Contrato);
            var hoje = DateTime.Today.ToString("yyyy-MM-dd");

            // Only slips of the guardian's students that are due within the range and have a link,
            // ordered by due date: the first student's earlier entry, then the second student's.
            var boletos = Lista("SelectBoletosPorResponsavel?IdEmpresa=" + empresa.Id + "&IdResponsavel=" + responsavel.Id + "&DataInicio=2026-02-01&DataTermino=2026-03-31");
            // IdAluno 0 with a guardian id lists the contracts of all that guardian's students.
            // The date range is just today, the day the documents were saved.
            var contratos = Lista("SelectDocumentoAssinaturaPorAluno?IdEmpresa=" + empresa.Id + "&IdResponsavel=" + responsavel.Id + "&IdTipoDocumentoAssinatura=" + (int)EnumTipoDocumentoAssinatura.Contrato + "&IdAluno=0&DataInicio=" + hoje + "&DataTermino=" + hoje);
            // With IdResponsavel and the type both 0, only IdAluno filters: both of the first
            // student's documents come back, the contract and the other type.
            var daAna = Lista("SelectDocumentoAssinaturaPorAluno?IdEmpresa=" + empresa.Id + "&IdResponsavel=0&IdTipoDocumentoAssinatura=0&IdAluno=" + ana.Id + "&DataInicio=" + hoje + "&DataTermino=" + hoje);

            Assert.Equal(new[] { "http://boleto/a2", "http://boleto/b3" }, boletos.Select(b => (string)b["Boleto"]));
            Assert.Equal(new[] { "Ana", "Bia" }, boletos.Select(b => (string)b["Aluno"]));
            Assert.Equal("Vencido", (string)boletos[0]["TipoStatusPagamento"]);
            Assert.Equal(new DateTime(2026, 2, 10), (DateTime)boletos[0]["DataVencimento"]);
            // Highest id first, so the second student's contract, saved later, leads.
            Assert.Equal(new[] { contratoBia.Id, contratoAna.Id }.OrderBy(i => -i), contratos.Select(d => (int)d["Id"]));
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectDocumentoAssinatura"] + "Bia.pdf", (string)contratos[0]["URLDocumento"]);
            Assert.Equal("Contrato", (string)contratos[0]["TipoDocumentoAssinatura"]);
            Assert.Equal(2, daAna.Count());
            Assert.All(daAna, d => Assert.Equal(ana.Id, (int)d["IdAluno"]));
        }

        [Fact]
        public void ValoresDoDominioLigasEClubes()
        {
            // The name is unique because leagues belong to no company and other tests' leagues
            // stay in the table.
            var liga = Cadastro.Salvar(new Liga { Nome = Cadastro.Unico("Liga ") });
            var gremio = Cadastro.Salvar(new Clube { Nome = "Grêmio", IdLiga = liga.Id });
            var bahia = Cadastro.Salvar(new Clube { Nome = "Bahia", IdLiga = liga.Id });
            // An inactive club, which is left out of the league's list.
            App.Mudar(Cadastro.Salvar(new Clube { Nome = "Extinto", IdLiga = liga.Id }), c => c.Ativo = false);

            // Values are requested by the enum's domain id; exactly two are expected, in name
            // order.
            var valores = Lista("SelectValorPorDominio?IdDominio=" + (int)EnumDominio.TipoSexo);
            var ligas = Lista("SelectLiga");
            var clubes = Lista("SelectClubePorIdLiga?IdLiga=" + liga.Id);
            var clube = App.Dados(App.Get("ServiceAppSports.svc/SelectClubePorId?Id=" + gremio.Id));

            Assert.Equal(new[] { "Feminino", "Masculino" }, valores.Select(v => (string)v["Nome"]));
            Assert.Contains(ligas, l => (int)l["Id"] == liga.Id && (string)l["Nome"] == liga.Nome);
            // Active clubs only, sorted by name, so the club saved second comes first.
            Assert.Equal(new[] { bahia.Id, gremio.Id }, clubes.Select(c => (int)c["Id"]));
            Assert.Equal("Grêmio", (string)clube["Nome"]);
            Assert.Equal(liga.Id, (int)clube["IdLiga"]);
        }

        [Fact]
        public void AcademiaComSuaEquipeEBiblioteca()
        {
            // The description is set through App.Mudar and must come back in the reply.
            var empresa = App.Mudar(Cadastro.Empresa(), e => e.Descricao = "Escola de futebol");
            var professor = App.Mudar(Cadastro.Usuario(empresa, "x"), u => { u.Nome = "A professor"; u.Descricao = "Técnico"; u.Imagem = "p.png"; });
            // An inactive staff member, which ListaFuncionarios must not include.
            App.Mudar(Cadastro.Usuario(empresa, "x"), u => { u.Nome = "B inativo"; u.Ativo = false; });
            Cadastro.Salvar(new EmpresaBiblioteca { IdEmpresa = empresa.Id, Nome = "Regulamento", Arquivo = "r.pdf" });

            // The professor is both the user asking and the one staff member expected back.
            var academia = App.Dados(App.Get("ServiceAppSports.svc/SelectEmpresaApp?IdUsuario=" + professor.Id + "&IdEmpresa=" + empresa.Id));

            Assert.Equal(empresa.Nome, (string)academia["Nome"]);
            Assert.Equal("Escola de futebol", (string)academia["Descricao"]);
            var equipe = Assert.Single(academia["ListaFuncionarios"]);
            Assert.Equal("Técnico", (string)equipe["Descricao"]);
            // Staff photos reuse the profile-photo URL setting.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectImagemPerfil"] + "p.png", (string)equipe["Imagem"]);
            // Library files are prefixed with UrlSelectEmpresaBiblioteca.
            Assert.Equal(ConfigurationManager.AppSettings["UrlSelectEmpresaBiblioteca"] + "r.pdf", (string)Assert.Single(academia["ListaMidias"])["Arquivo"]);
        }
    }
}
