/*
 * Checks the survey, licence and course queries of the report service. Each test saves
 * evaluations, answers, items, photos or other records for today through the scene and Cadastro,
 * then asserts on the returned DataSets or lists. Each test first shows the saved data appears,
 * then repeats the call with a filter that should exclude it, usually a user who owns none of it.
 * Tabela.Linhas yields each row's chosen columns joined by spaces. Decimal notes are cut at the
 * first comma or dot, so the checks do not depend on the server's number format.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Avaliacoes;
using WellaNix.Global;
using WellaNix.Treinamento;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The survey reports of ServiceWebRelatorio (.2.svc.cs) over SOAP: one DataSet per form of the
    /// company's Nortalor forms, the answers of one form and of one indicator with their photos, the
    /// answers of the chosen forms with their first photo (SelectRelatorioAnaliticoISPorFormulario), the
    /// surveys' answers per executor, the hunters' stores, the licences used in a month and the
    /// courses' progress.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisasTests
    {
        /// <summary>
        /// xUnit creates a new instance, and so a new scene, for every test.
        /// </summary>
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;

        public PesquisasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void PesquisasNortalorPorFormularioEIndicador()
        {
            // The evaluation gets three answers. One is a rated answer of form type 448 with an
            // indicator and note 9. Another, of type 449, carries a product item. The third, of
            // type 403, is one no query below is expected to return.
            var avaliacao = cena.Avaliacao(902, hoje.AddHours(9));
            var indicador = Cadastro.Salvar(new TipoIndicador { Nome = Cadastro.Unico("Exposição ") });
            var avaliativa = cena.Resposta(avaliacao, 448, "Ótimo", indicador, 9);
            // The form id is read right after the 448 answer is saved and selects the form for the
            // per-form query below.
            var formularioAvaliativo = cena.Questionario.IdFormulario;
            // The photo is linked by GUID both to the rated answer and to its evaluation.
            Cadastro.Salvar(new AvaliacaoImagem { GUID = avaliativa.GUID, GUIDAvaliacao = avaliacao.GUID, Imagem = "exposicao.jpg" });
            var pontos = cena.Resposta(avaliacao, 449, "");
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            cena.Item(pontos, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ProdutoPresente = true, Quantidade = 6 });
            cena.Resposta(avaliacao, 403, "outro");
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Supervisor.Id;

            var nortalor = s.SelectRelatorioAnaliticoPesquisaNortalor(e, u, null, null, null, null, new[] { cena.Executor.Id }, null, null, null, hoje, hoje);
            Assert.True(nortalor.Sucesso, nortalor.Mensagem);
            // The report gives one DataSet per form. Two are expected, the answers and the product
            // items, so the type-403 answer adds none.
            Assert.Equal(2, nortalor.Data.Count);
            // Single throws if the column test matches no set or several, which pins which set is
            // which. Answers have a Resposta column and no Produto column.
            var questionario = nortalor.Data.Single(d => d.Tables[0].Columns.Contains("Resposta") && !d.Tables[0].Columns.Contains("Produto")).Tables[0];
            Assert.Equal(new[] { "Ótimo" }, Tabela.Linhas(questionario, "Resposta"));
            var produtos = nortalor.Data.Single(d => d.Tables[0].Columns.Contains("Produto")).Tables[0];
            Assert.Equal(new[] { arroz.Nome + " True 6" }, Tabela.Linhas(produtos, "Produto", "ProdutoPresente", "Quantidade"));

            var porFormulario = s.SelectRelatorioAnalitivoPorFormularioNortalor(e, u, formularioAvaliativo, null, null, null, null, null, null, null, new[] { cena.Cliente.Id }, hoje, hoje);
            Assert.True(porFormulario.Sucesso, porFormulario.Mensagem);
            Assert.Equal(new[] { "Ótimo" }, Tabela.Linhas(porFormulario.Data.Tables[0], "Resposta"));
            // The image column holds more than the stored file name, so only its end is compared.
            Assert.EndsWith("exposicao.jpg", Tabela.Linhas(porFormulario.Data.Tables[0], "Imagem")[0]);
            var porIndicador = s.SelectRelatorioAnalitivoPorIndicadorGarsator(e, u, indicador.Id, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(porIndicador.Sucesso, porIndicador.Mensagem);
            // Nota is cut at the first comma or dot, so "9,00" and "9.00" both read 9.
            Assert.Equal(new[] { indicador.Nome + " Ótimo 9" }, Tabela.Linhas(porIndicador.Data.Tables[0], "Indicador", "Resposta", "Nota").Select(l => l.Split(',', '.')[0]));
            // With the supervisor's id in that user filter, the answer from the executor's
            // evaluation is left out.
            Assert.Empty(Tabela.Linhas(s.SelectRelatorioAnalitivoPorIndicadorGarsator(e, u, indicador.Id, null, null, null, null, new[] { u }, null, null, null, hoje, hoje).Data.Tables[0], "Resposta"));
        }

        [Fact]
        public void RespostasDosFormulariosEscolhidosComSuasFotos()
        {
            var avaliacao = cena.Avaliacao(902, hoje.AddHours(9));
            var escolhida = cena.Resposta(avaliacao, 448, "Sim");
            var pergunta = cena.Questionario;
            // This photo is tied only to the answer's GUID, not to the evaluation.
            Cadastro.Salvar(new AvaliacaoImagem { GUID = escolhida.GUID, Imagem = "escola.jpg" });
            // This second answer, saved after the question was read, is expected to fall outside
            // the chosen form, since only "Sim" comes back.
            cena.Resposta(avaliacao, 448, "outro formulário");

            var relatorio = Cena.Servico.SelectRelatorioAnaliticoISPorFormulario(cena.Empresa.Id, cena.Supervisor.Id, null, new[] { cena.Cargo.Id }, null, hoje, hoje, new[] { pergunta.IdFormulario });
            Assert.True(relatorio.Sucesso, relatorio.Mensagem);
            // The table is found by its name; Single asserts exactly one row.
            var linha = relatorio.Data.Tables["Relatório"].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { avaliacao.Id, cena.Executor.Nome, cena.Cliente.Codigo, cena.Cliente.Nome, hoje.AddHours(9), pergunta.Nome, "Sim" },
                new[] { linha["Id"], linha["Usuario"], linha["Código da Escola"], linha["Cliente"], linha["CheckIn"], linha["Questionario"], linha["Resposta"] });
            // The form's name is read straight from the database and compared with the Formulário
            // column.
            using (var contexto = new SydeRo.Context())
                Assert.Equal(contexto.Set<WellaNix.Formularios.Formulario>().Find(pergunta.IdFormulario).Nome, linha["Formulário"]);
            // The stored file name follows a slash, so the column carries a path before it.
            Assert.EndsWith("/escola.jpg", (string)linha["Imagem"]);
            // Filtering by the supervisor as user empties the table.
            Assert.Empty(Cena.Servico.SelectRelatorioAnaliticoISPorFormulario(cena.Empresa.Id, cena.Supervisor.Id, new[] { cena.Supervisor.Id }, null, null, hoje, hoje, new[] { pergunta.IdFormulario }).Data.Tables[0].Rows);
        }

        [Fact]
        public void RespostasDasPesquisasPorExecutor()
        {
            var pesquisa = cena.Avaliacao(902, hoje.AddHours(9));
            cena.Resposta(pesquisa, 403, "12,90");
            // A coaching evaluation of type 901 at 10:00, with its own answer, must stay out of
            // the per-executor result.
            cena.Resposta(cena.Avaliacao(901, hoje.AddHours(10)), 401, "coaching");
            var s = Cena.Servico;

            var respostas = s.SelectRelatorioAnaliticoFendaren(cena.Empresa.Id, new[] { cena.Executor.Id }, hoje, hoje, null, new[] { cena.Filial.Id });
            Assert.True(respostas.Sucesso, respostas.Mensagem);
            // Only the type-902 survey's answer shows, kept as the text "12,90".
            Assert.Equal(new[] { cena.Executor.Nome + " 12,90" }, Tabela.Linhas(respostas.Data.Tables[0], "Executor", "Resposta"));
            Assert.Empty(Tabela.Linhas(s.SelectRelatorioAnaliticoFendaren(cena.Empresa.Id, new[] { cena.Supervisor.Id }, hoje, hoje, null, null).Data.Tables[0], "Resposta"));
        }

        [Fact]
        public void LojasDosHuntersELicencasDoMes()
        {
            var hunter = cena.NovoCliente();
            using (var contexto = new SydeRo.Context())
            {
                // The new client's hunter is set on the tracked entity and saved before the report
                // runs.
                contexto.Set<WellaNix.Clientes.Cliente>().Find(hunter.Id).IdHunter = cena.Executor.Id;
                contexto.SaveChanges();
            }
            var s = Cena.Servico;

            var lojas = s.SelectRelatorioAnaliticoHunter(cena.Empresa.Id, cena.Supervisor.Id, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(lojas.Sucesso, lojas.Mensagem);
            // Only the client with a hunter is listed, paired with its hunter's name.
            Assert.Equal(new[] { hunter.Nome + " " + cena.Executor.Nome }, Tabela.Linhas(lojas.Data.Tables[0], "Cliente", "Hunter"));
            var licencas = s.SelectLicencaPorEmpresa(cena.Empresa.Id, hoje.Month, hoje.Year);
            Assert.True(licencas.Sucesso, licencas.Mensagem);
            // Two licence rows are expected for the company in the current month, and none for the
            // month before.
            Assert.Equal(new[] { cena.Empresa.Id, cena.Empresa.Id }, licencas.Data.Select(l => l.IdEmpresa));
            Assert.All(licencas.Data, l => Assert.Equal(hoje.Month + "/" + hoje.Year, l.Mes + "/" + l.Ano));
            Assert.Empty(s.SelectLicencaPorEmpresa(cena.Empresa.Id, hoje.AddMonths(-1).Month, hoje.AddMonths(-1).Year).Data);
        }

        [Fact]
        public void ProgressoDosUsuariosNosCursos()
        {
            var curso = Cadastro.Salvar(new Curso { Nome = Cadastro.Unico("Curso "), IdEmpresa = cena.Empresa.Id });
            var modulo = Cadastro.Salvar(new ModuloCurso { Nome = "Módulo 1", IdCurso = curso.Id });
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });
            // Two stages, ordered 1 and 2, the first concluded and the second not; both share one
            // JsonRetorno.
            foreach (var (ordem, concluido) in new[] { (1, true), (2, false) })
            {
                var etapa = Cadastro.Salvar(new EtapaModuloCurso { IdModuloCurso = modulo.Id, Nome = "Etapa " + ordem, IdTipoEtapaModuloCurso = 8200, Ordem = ordem });
                Cadastro.Salvar(new ProgressoEtapaModuloCurso { IdEtapaModuloCurso = etapa.Id, IdEmpresa = cena.Empresa.Id, IdUsuario = cena.Executor.Id, Concluido = concluido, Tempo = "00:10", IdJsonRetorno = json.Id, DataEnvio = hoje, DataRealizacao = hoje });
            }
            var s = Cena.Servico;

            var cursos = s.SelectRelatorioCurso(cena.Empresa.Id, new[] { cena.Executor.Id }, null);
            Assert.True(cursos.Sucesso, cursos.Mensagem);
            // Stages come out in their order, each with its Concluido flag.
            Assert.Equal(new[] { "Etapa 1 True", "Etapa 2 False" }, Tabela.Linhas(cursos.Data.Tables[0], "Etapa", "Concluido"));
            // With no user list and only the cargo filter, no stage row is expected.
            Assert.Empty(Tabela.Linhas(s.SelectRelatorioCurso(cena.Empresa.Id, null, new[] { cena.Cargo.Id }).Data.Tables[0], "Etapa"));
        }
    }
}
