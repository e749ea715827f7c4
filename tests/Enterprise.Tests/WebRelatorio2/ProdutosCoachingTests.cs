/*
 * Checks the price-survey, product-outflow and coaching queries of the report service. Each test
 * saves products, evaluations and answer items through the scene. It then calls the service for
 * the executor or for one evaluation and compares the rows with totals worked out from the saved
 * values.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebRelatorio1;
using WellaNix.Avaliacoes;
using WellaNix.Formularios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio2
{
    /// <summary>
    /// The product reports of ServiceWebRelatorio (.4.cs) over SOAP: the mode price and its export,
    /// the products' outflow from the sales forms, and a coaching evaluation laid out for its PDF.
    /// </summary>
    [Collection("Servidor")]
    public class ProdutosCoachingTests
    {
        readonly Cena cena = new Cena();
        readonly DateTime hoje = DateTime.Today;

        public ProdutosCoachingTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Saves one new type-902 evaluation at 09:00 today with a single answer of the given form
        /// type, and attaches every item to that answer. Each call therefore adds one more
        /// evaluation.
        /// </summary>
        void Itens(int idTipoFormulario, params AvaliacaoClienteQuestionarioItem[] itens)
        {
            var resposta = cena.Resposta(cena.Avaliacao(902, hoje.AddHours(9)), idTipoFormulario, "");
            foreach (var item in itens)
                cena.Item(resposta, item);
        }

        [Fact]
        public void PrecoModaESuaExportacao()
        {
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            // The two evaluations hold prices 9.90, 9.90 and 12. The mode is 9.90, seen 2 times.
            Itens(403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 9.90m });
            Itens(403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 9.90m }, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, ValorItem = 12m });
            var s = Cena.Servico;
            int e = cena.Empresa.Id, u = cena.Executor.Id;

            var moda = s.SelectRelatorioPesquisaPreco(e, u, null, null, null, new[] { u }, hoje, hoje);
            Assert.True(moda.Sucesso, moda.Mensagem);
            Assert.Equal(new[] { 9.90m }, Cena.Numeros(moda.Data, "PrecoModa"));
            Assert.Equal(new[] { 2m }, Cena.Numeros(moda.Data, "Vezes"));
            var exportar = s.SelectRelatorioPesquisaPrecoExportar(e, u, null, null, new[] { cena.Filial.Id }, null, hoje, hoje);
            Assert.True(exportar.Sucesso, exportar.Mensagem);
            // The export lists every price rather than the mode. The prices are sorted because row
            // order is not asserted.
            Assert.Equal(new[] { 9.90m, 9.90m, 12m }, Cena.Numeros(exportar.Data, "Preco").OrderBy(p => p));
            // With the supervisor in the user filter, none of the executor's prices shows.
            Assert.Empty(Cena.Coluna(s.SelectRelatorioPesquisaPreco(e, u, null, null, null, new[] { cena.Supervisor.Id }, hoje, hoje).Data, "Produto"));
        }

        [Fact]
        public void SaidaDosProdutosPorLoja()
        {
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            var feijao = cena.Produto(Cadastro.Unico("Feijão "));
            // Form type 434 gives arroz 3 + 4 = 7 and feijão 1. The 50 units under type 403 are
            // expected to stay out of the outflow.
            Itens(434, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, Quantidade = 3 }, new AvaliacaoClienteQuestionarioItem { IdProduto = feijao.Id, Quantidade = 1 });
            Itens(434, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, Quantidade = 4 });
            Itens(403, new AvaliacaoClienteQuestionarioItem { IdProduto = arroz.Id, Quantidade = 50 });
            var s = Cena.Servico;

            var saida = s.SelectRelatorioSaidaProdutos(cena.Executor.Id, cena.Empresa.Id, null, null, null, null, null, null, null, hoje, hoje);
            Assert.True(saida.Sucesso, saida.Mensagem);
            // Lines are sorted because row order is free; names starting "Arroz " sort before
            // "Feijão ".
            Assert.Equal(new[] { arroz.Nome + " 7", feijao.Nome + " 1" }, saida.Data.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["Produto"] + " " + r["Quantidade"]).OrderBy(l => l));
            var sub = s.SelectRelatorioSaidaProdutos(cena.Executor.Id, cena.Empresa.Id, null, null, null, null, null, new[] { feijao.IdSubCategoria }, null, hoje, hoje);
            // Filtering by feijão's sub-category keeps only feijão, so arroz is expected to sit in
            // another sub-category.
            Assert.Equal(new[] { feijao.Nome }, Cena.Coluna(sub.Data, "Produto"));
        }

        [Fact]
        public void CoachingNoFormatoDoPdf()
        {
            // The fourth argument names the executor, whom the PDF is expected to show as
            // Subordinado.
            var coaching = cena.Avaliacao(901, hoje.AddHours(9), null, cena.Executor.Id);
            var formulario = Cadastro.Salvar(new Formulario { Nome = Cadastro.Unico("Coaching "), IdEmpresa = cena.Empresa.Id, IdTipoFormulario = 401 });
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            // Questions ordered 1 and 2 carry notes 4 and 3. So Ques1 is Abordagem, Ques2 is
            // Fechamento, and the total is 4 + 3 = 7.
            foreach (var (ordem, nome, nota) in new[] { (1, "Abordagem", 4m), (2, "Fechamento", 3m) })
            {
                var pergunta = Cadastro.Salvar(new Questionario { Nome = nome, IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = 501, Ordem = ordem });
                Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacaoCliente = cena.Visita.Id, IdAvaliacao = coaching.Id, IdQuestionario = pergunta.Id, Nota = nota, GUID = Guid.NewGuid().ToString() });
            }

            var pdf = Cena.Servico.SelectRetornoCoachingPDF(coaching.Id);

            Assert.True(pdf.Sucesso, pdf.Mensagem);
            // Notes are cut at the first comma or dot to ignore decimals and number format; the
            // date reads as dd/MM/yyyy.
            Assert.Equal(new[] { "Abordagem", "4", "Fechamento", "3", "7", cena.Filial.Nome, cena.Cliente.Nome, hoje.ToString("dd/MM/yyyy") },
                new[] { pdf.Data.Ques1, pdf.Data.NotaQues1.Split(',', '.')[0], pdf.Data.Ques2, pdf.Data.NotaQues2.Split(',', '.')[0], pdf.Data.NotaTotal.Split(',', '.')[0], pdf.Data.Filial, pdf.Data.Cliente, pdf.Data.DataInclusao });
            Assert.Equal(cena.Executor.Nome, pdf.Data.Subordinado);
            // For an id with no evaluation, Data still comes back, with its questions empty.
            Assert.Null(Cena.Servico.SelectRetornoCoachingPDF(coaching.Id + 100000).Data.Ques1);
        }
    }
}
