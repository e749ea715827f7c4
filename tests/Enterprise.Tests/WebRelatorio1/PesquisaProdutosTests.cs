/*
 * Checks the product survey reports by storing collected items under different form types and
 * dates, then reading the DataSets back through Cena.Servico. The Itens helper creates one
 * evaluation and one answer per call, so each call is one collection visit whose items all share
 * that answer. Items of other form types and an old date are stored next to the ones each report
 * should read. This shows that the price reports ignore the 404 item and that only one report
 * reaches back past the period. Expected row orders follow the order in which products and items
 * were stored.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The survey reports on product items over SOAP (DataSets): prices (summary, mode, analytic,
    /// all), ruptures, stock and shelf share, each from the items of its form type in the period.
    /// </summary>
    [Collection("Servidor")]
    public class PesquisaProdutosTests
    {
        /// <summary>
        /// The fixture is requested only so that xUnit sets up the shared "Servidor" collection
        /// fixture first. It is not kept.
        /// </summary>
        public PesquisaProdutosTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Creates an evaluation on the given date at the scene's client, with one answer of the
        /// given form type and empty text, then stores each item under that answer. When no items
        /// are passed, the evaluation and the answer are still stored.
        /// </summary>
        static void Itens(Cena cena, DateTime data, int idTipoFormulario, params AvaliacaoClienteQuestionarioItem[] itens)
        {
            var resposta = cena.Resposta(cena.Avaliacao(902, data), idTipoFormulario, "");
            foreach (var item in itens)
                cena.Item(resposta, item);
        }

        [Fact]
        public void OsRelatoriosDePrecoResumemAsColetasDoPeriodo()
        {
            var cena = new Cena();
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            var feijao = cena.Produto(Cadastro.Unico("Feijão "));
            // arroz is collected three times today, at 9.90, 9.90 and 10.50, and feijão once at 5.
            // The 40-day-old price and the 404 item are stored only so the reports can be seen to
            // leave them out.
            Itens(cena, DateTime.Today, 403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 9.90m }, new AvaliacaoClienteQuestionarioItem { IdProduto = feijao.Id, ValorItem = 5m });
            Itens(cena, DateTime.Today, 403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 9.90m });
            Itens(cena, DateTime.Today, 403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 10.50m });
            Itens(cena, DateTime.Today.AddDays(-40), 403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 1m });
            Itens(cena, DateTime.Today, 404, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 2m });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime hoje = DateTime.Today;

            var sintetico = s.SelectAvaliacaoPesquisaSinteticoPreco(e, u, null, null, new[] { cena.Filial.Id }, null, null, null, null, null, hoje, hoje);
            Assert.True(sintetico.Sucesso, sintetico.Mensagem);
            Assert.Equal(new[] { arroz.Nome, feijao.Nome }, Cena.Coluna(sintetico.Data, "Produto"));
            // Three collections for arroz and one for feijão, so neither the 1m price nor the 2m
            // price is counted.
            Assert.Equal(new[] { 3m, 1m }, Cena.Numeros(sintetico.Data, "Coletas"));
            Assert.Equal(new[] { 9.90m, 5m }, Cena.Numeros(sintetico.Data, "PrecoMinimo"));
            Assert.Equal(new[] { 10.50m, 5m }, Cena.Numeros(sintetico.Data, "PrecoMaximo"));
            // The arroz mean is (9.90 + 9.90 + 10.50) / 3 = 30.30 / 3 = 10.10. feijão has only its
            // one price.
            Assert.Equal(new[] { 10.10m, 5m }, Cena.Numeros(sintetico.Data, "PrecoMedio"));

            var moda = s.SelectRelatorioPesquisaPrecoModaSelsara(e, u, null, null, null, new[] { u }, new[] { cena.Cargo.Id }, hoje, hoje);
            Assert.True(moda.Sucesso, moda.Mensagem);
            // The mode of arroz is 9.90, which is seen twice, against once for 10.50.
            Assert.Equal(new[] { 9.90m, 5m }, Cena.Numeros(moda.Data, "PrecoModa"));
            Assert.Equal(new[] { 2m, 1m }, Cena.Numeros(moda.Data, "Vezes"));

            var analitico = s.SelectPrecoAnaliticoSelsara(e, u, new[] { cena.Diretoria.Id }, null, null, null, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // Returns one row per collected price in storage order, with no grouping by product.
            // The table is expected to be named Preço.
            Assert.Equal(new[] { 9.90m, 5m, 9.90m, 10.50m }, Cena.Numeros(analitico.Data, "Preco"));
            Assert.Equal("Preço", analitico.Data.Tables[0].TableName);

            var todos = s.SelectPesquisaPreco(e, u, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(todos.Sucesso, todos.Mensagem);
            // This report is expected to include the 1m price from 40 days ago, listed first, even
            // though the period passed is today only. The 404 item at 2m is still absent.
            Assert.Equal(new[] { 1m, 9.90m, 5m, 9.90m, 10.50m }, Cena.Numeros(todos.Data, "Preco"));
        }

        [Fact]
        public void RupturaEstoqueEShareVemDosItensDeCadaTipoDeFormulario()
        {
            var cena = new Cena();
            var arroz = cena.Produto(Cadastro.Unico("Arroz "), Cadastro.Unico("Tio "));
            var feijao = cena.Produto(Cadastro.Unico("Feijão "));
            var exposicao = Cadastro.Salvar(new DivulgacaoProduto { Nome = "Ilha", IdEmpresa = cena.Empresa.Id });
            // arroz is checked twice, once present and once without ProdutoPresente set. feijão is
            // checked once without it. Only an item with ProdutoPresente true counts as not
            // ruptured.
            Itens(cena, DateTime.Today, 404, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ProdutoPresente = true },
                new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id }, new AvaliacaoClienteQuestionarioItem { IdProduto = feijao.Id });
            Itens(cena, DateTime.Today, 423, new AvaliacaoClienteQuestionarioItem { IdProduto = feijao.Id, EstoqueFisico = 12, Lote = "L1", Validade = DateTime.Today.AddMonths(6) });
            Itens(cena, DateTime.Today, 405, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, FrenteProduto = 3, TotalFrente = 10 });
            Itens(cena, DateTime.Today, 403, new AvaliacaoClienteQuestionarioItem { IdProduto = feijao.Id, ValorItem = 5m, IdDivulgacaoProduto = exposicao.Id });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            DateTime hoje = DateTime.Today;

            var ruptura = s.SelectAvaliacaoPesquisaSinteticoRuptura(e, u, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(ruptura.Sucesso, ruptura.Mensagem);
            Assert.Equal(new[] { 2m, 1m }, Cena.Numeros(ruptura.Data, "Verificacoes"));
            Assert.Equal(new[] { 1m, 1m }, Cena.Numeros(ruptura.Data, "Rupturas"));
            // arroz has 1 rupture in 2 checks, which is 50 percent. feijão has 1 in 1, which is
            // 100 percent.
            Assert.Equal(new[] { 50m, 100m }, Cena.Numeros(ruptura.Data, "PercentualRuptura"));
            // Returns one row per checked item in storage order: the present arroz, the other
            // arroz, then feijão.
            Assert.Equal(new[] { "Não", "Sim", "Sim" }, Cena.Coluna(s.SelectRupturaAnaliticoSelsara(e, u, null, null, null, new[] { u }, hoje, hoje).Data, "Ruptura"));

            // Both stock reports, the role-filtered summary and the analytic one, must show the
            // single 423 item with its physical stock and batch.
            foreach (var estoque in new[] { s.SelectRelatorioPesquisaEstoqueSelsara(e, u, null, null, null, null, new[] { cena.Cargo.Id }, hoje, hoje), s.SelectEstoqueAnaliticoSelsara(e, u, null, null, null, null, hoje, hoje) })
            {
                Assert.True(estoque.Sucesso, estoque.Mensagem);
                Assert.Equal(new[] { 12m }, Cena.Numeros(estoque.Data, "EstoqueFisico"));
                Assert.Equal(new[] { "L1" }, Cena.Coluna(estoque.Data, "Lote"));
            }
            // A role id the scene never created filters the stock summary down to no rows.
            Assert.Empty(Cena.Coluna(s.SelectRelatorioPesquisaEstoqueSelsara(e, u, null, null, null, null, new[] { cena.Cargo.Id + 1000000 }, hoje, hoje).Data, "Lote"));

            var share = s.SelectAvaliacaoPesquisaSinteticoShareGondola(e, u, null, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(share.Sucesso, share.Mensagem);
            // Share is fronts over total fronts as a percentage: 3 / 10 = 30.
            Assert.Equal(new[] { 3m, 10m, 30m }, new[] { Cena.Numeros(share.Data, "Frentes")[0], Cena.Numeros(share.Data, "TotalFrentes")[0], Cena.Numeros(share.Data, "Share")[0] });
            var pontos = s.SelectSharePontoCrosMPDV(e, u, null, null, null, null, hoje, hoje);
            Assert.True(pontos.Sucesso, pontos.Mensagem);
            Assert.Equal(new[] { arroz.Nome, feijao.Nome }, Cena.Coluna(pontos.Data, "Produto"));
            // Only the feijão price item carries the "Ilha" display, so the arroz row's point
            // column is an empty string rather than null.
            Assert.Equal(new[] { "", "Ilha" }, Cena.Coluna(pontos.Data, "PontoExtra"));
        }
    }
}
