/*
 * Checks the answer reports in two ways. By one evaluation's id, the service lists the forms, the
 * text answers, the product items and the questionnaire items under it. By period, with hierarchy,
 * client, chain and banner filters, the export and extraction reports gather the same kinds of
 * rows across evaluations. The chain and banner are tied to a client by editing the client through
 * SydeRo.Context directly. Image columns are expected to hold the configured URL prefix followed
 * by the stored file name, or an empty string when no image belongs to that answer.
 */
using System;
using System.Configuration;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The survey answer reports over SOAP (DataSets): one evaluation's forms, answers and items,
    /// the period's answer and item exports, the tasting answers and the surveys per client.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisaRespostasTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture before these tests. It is not kept.
        /// </summary>
        public PesquisaRespostasTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void UmaAvaliacaoMostraFormulariosRespostasEItens()
        {
            var cena = new Cena();
            var avaliacao = cena.Avaliacao(902, DateTime.Today);
            var preco = cena.Resposta(avaliacao, 403, "Coletado");
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            cena.Item(preco, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 9.90m, Quantidade = 4 });
            var acao = cena.Resposta(avaliacao, 407, "Feita");
            var cartaz = Cadastro.Salvar(new Item { Nome = "Cartaz", IdEmpresa = cena.Empresa.Id });
            cena.Item(acao, new AvaliacaoClienteQuestionarioItem { IdItem = cartaz.Id, Resposta = "Sim" });
            // The image takes the price answer's GUID and the evaluation's GUID, which ties it to
            // the price answer and not to the action answer.
            Cadastro.Salvar(new AvaliacaoImagem { GUID = preco.GUID, GUIDAvaliacao = avaliacao.GUID, Imagem = "gondola.jpg", IdTipoIndicadorAvaliacaoImagem = 1401 });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id, a = avaliacao.Id;
            DateTime hoje = DateTime.Today;

            var formularios = s.SelectAvaliacaoPesquisaFormulario(a, u);
            Assert.True(formularios.Sucesso, formularios.Mensagem);
            // The form types are sorted before comparing, so the test does not rely on the
            // report's row order.
            Assert.Equal(new[] { "AcaoPDV", "PrecoVenda" }, Cena.Coluna(formularios.Data, "TipoFormulario").OrderBy(t => t));
            Assert.Equal(new[] { "Coletado", "Feita" }, Cena.Coluna(s.SelectAvaliacaoPesquisaQuestionarioItem(a, u, e).Data, "Resposta"));
            // The role filter applies to product items. The next line repeats the call with a role
            // id that does not exist and expects no rows.
            var produtos = s.SelectAvaliacaoPesquisaQuestionarioItemProduto(a, u, e, new[] { cena.Cargo.Id });
            Assert.Equal(new[] { arroz.Nome }, Cena.Coluna(produtos.Data, "Produto"));
            Assert.Equal(new[] { 4m }, Cena.Numeros(produtos.Data, "Quantidade"));
            Assert.Empty(Cena.Coluna(s.SelectAvaliacaoPesquisaQuestionarioItemProduto(a, u, e, new[] { cena.Cargo.Id + 1000000 }).Data, "Produto"));
            var itens = s.SelectAvaliacaoPesquisaQuestionarioItemQuestionario(a, u, e, null);
            Assert.Equal(new[] { "Cartaz" }, Cena.Coluna(itens.Data, "Item"));
            Assert.Equal(new[] { "Sim" }, Cena.Coluna(itens.Data, "Resposta"));

            // Filtered by the scene's client, the product export returns the arroz row. Its image
            // is the UrlSelectImagemAvaliacao setting followed by the stored file name.
            var exportaProdutos = s.SelectAvaliacaoPesquisaQuestionarioItemProdutoExportar(e, u, new[] { cena.Cliente.Id }, null, null, null, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(exportaProdutos.Sucesso, exportaProdutos.Mensagem);
            Assert.Equal(new[] { ConfigurationManager.AppSettings["UrlSelectImagemAvaliacao"] + "gondola.jpg" }, Cena.Coluna(exportaProdutos.Data, "Imagem"));
            Assert.Equal("SinteticoPesquisaProduto", exportaProdutos.Data.Tables[0].TableName);
            var exportaItens = s.SelectAvaliacaoPesquisaQuestionarioItemQuestionarioExportar(e, u, null, null, null, new[] { cena.Filial.Id }, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(exportaItens.Sucesso, exportaItens.Mensagem);
            Assert.Equal(new[] { "Cartaz" }, Cena.Coluna(exportaItens.Data, "Item"));
            // The action answer has no image of its own, so the item export shows an empty string
            // and not the price answer's image.
            Assert.Equal(new[] { "" }, Cena.Coluna(exportaItens.Data, "Imagem"));
        }

        [Fact]
        public void ExtracaoDegustacaoEPesquisasPorClienteSeguemOsFiltros()
        {
            var cena = new Cena();
            var rede = Cadastro.Salvar(new Rede { Nome = Cadastro.Unico("Rede "), IdEmpresa = cena.Empresa.Id });
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = Cadastro.Unico("Bandeira "), IdRede = rede.Id, IdEmpresa = cena.Empresa.Id });
            var loja = cena.NovoCliente();
            // Sets the new client's banner through the data context. The scene creates the client
            // without one, and the banner and chain filters below depend on it.
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<Cliente>().Find(loja.Id).IdBandeira = bandeira.Id;
                contexto.SaveChanges();
            }
            // loja gets a 428 answer today and an evaluation without answers yesterday. The
            // scene's own client gets a 403 answer today.
            var naLoja = cena.Avaliacao(902, DateTime.Today, loja);
            cena.Resposta(naLoja, 428, "30");
            cena.Avaliacao(902, DateTime.Today.AddDays(-1), loja);
            cena.Resposta(cena.Avaliacao(902, DateTime.Today), 403, "9,90");
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime ontem = DateTime.Today.AddDays(-1), hoje = DateTime.Today;

            var extracao = s.SelectAvaliacaoPesquisaAnaliticoExtracao(e, u, null, null, null, null, null, null, null, null, null, new[] { bandeira.Id }, new[] { rede.Id }, null, hoje, hoje);
            Assert.True(extracao.Sucesso, extracao.Mensagem);
            // Only the answer at the client with this banner and chain is extracted. The 403
            // answer at the scene's client is filtered out.
            Assert.Equal(new[] { "30" }, Cena.Coluna(extracao.Data, "Resposta"));
            Assert.Equal(new[] { bandeira.Nome + " " + rede.Nome }, new[] { Cena.Coluna(extracao.Data, "Bandeira")[0] + " " + Cena.Coluna(extracao.Data, "Rede")[0] });

            var degustacao = s.SelectPesquisaUnificada(e, u, null, null, null, null, null, null, null, null, ontem, hoje);
            Assert.True(degustacao.Sucesso, degustacao.Mensagem);
            // Over yesterday and today, only the 428 answer at loja is expected. The tasting
            // report therefore leaves out the 403 answer.
            Assert.Equal(new[] { loja.Nome + " 30" }, new[] { Cena.Coluna(degustacao.Data, "Cliente")[0] + " " + Cena.Coluna(degustacao.Data, "Resposta")[0] });

            var pdv = s.SelectAvaliacaoPesquisaPDV(null, e, u, null, null, null, null, null, null, null, null, null, null, null, ontem, hoje);
            Assert.True(pdv.Sucesso, pdv.Mensagem);
            var clientes = Cena.Coluna(pdv.Data, "Cliente");
            // Both clients appear, ordered by ordinal comparison of their names.
            Assert.Equal(new[] { cena.Cliente.Nome, loja.Nome }.OrderBy(n => n, StringComparer.Ordinal), clientes);
            // loja has two evaluations in the two-day period, one with an answer and one without,
            // and both count as surveys.
            Assert.Equal(2m, Cena.Numeros(pdv.Data, "Pesquisas")[Array.IndexOf(clientes, loja.Nome)]);
            // The banner filter keeps loja only, because the scene's client was given no banner.
            Assert.Equal(new[] { loja.Nome }, Cena.Coluna(s.SelectAvaliacaoPesquisaPDV(null, e, u, null, null, null, null, null, null, null, null, null, null, new[] { bandeira.Id }, ontem, hoje).Data, "Cliente"));
        }
    }
}
