/*
 * Records three stock movements of one product at one school: an entry of 20, a sale-linked
 * movement of 3 and a loss of 1. It then checks each stock read: the list, one movement, the
 * movements per product, the balance as of a day, and both exports. The balance 20 − 3 − 1 = 16
 * shows that kind 5100 adds while kinds 5101 and 5103 subtract, and toggling the loss off raises
 * the balance to 17.
 */
using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using QualeMex.Sports;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>
    /// A school's stock over SOAP: entries and exits are saved (a second exit of the same product,
    /// user and sale is a duplicate), listed, read per product and consolidated into a balance per
    /// product, with both Excel exports; a toggled movement leaves the balance.
    /// </summary>
    [Collection("Servidor")]
    public class EstoqueSportsTests
    {
        public EstoqueSportsTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void OSaldoDoEstoqueSomaEntradasEDescontaSaidas()
        {
            var s = Web.Servico();
            var empresa = Cadastro.Empresa();
            var escola = Web.Escola(empresa);
            var usuario = Cadastro.Usuario(empresa, "senha");
            var bola = Web.Produto(empresa, "Bola", 50m);
            var venda = Web.Venda(Cadastro.Salvar(new WellaNix.Sports.Aluno { Nome = "Lia", IdEmpresa = empresa.Id, IdTipoAluno = 8900 }), escola, bola, EnumTipoStatusPagamento.Pago);
            // This local factory gives every movement the same product, user, company and school,
            // so movements differ only in kind, quantity and sale.
            EstoqueSportsDTO Movimento(int tipo, decimal quantidade, int? idVenda = null) =>
                new EstoqueSportsDTO { IdTipoFluxoItemEstoque = tipo, IdProdutoSports = bola.Id, Quantidade = quantidade, IdVendaSports = idVenda, IdUsuario = usuario.Id, IdEmpresa = empresa.Id, IdCliente = escola.Id };

            var entrada = Web.Id(s.InsertUpdateEstoqueSports(Movimento(5100, 20)));
            Web.Id(s.InsertUpdateEstoqueSports(Movimento(5101, 3, venda.Id)));
            // Repeating the sale-linked movement with the same product, user and sale is refused
            // with the message key txtRegistroDuplicado, and no second row is added.
            Assert.Equal("txtRegistroDuplicado", s.InsertUpdateEstoqueSports(Movimento(5101, 3, venda.Id)).Mensagem);
            var perda = Web.Id(s.InsertUpdateEstoqueSports(Movimento(5103, 1)));

            var lista = s.SelectEstoqueSports(0, empresa.Id, escola.Id).Data;
            // The list is newest first: the loss, saved last, comes first, and the entry comes
            // last.
            Assert.Equal(new[] { perda, entrada }, new[] { lista.First().Id, lista.Last().Id });
            Assert.True(lista.Last().Entrada);
            // Kind 5103 is listed as Perdas, and the product and user names are joined in.
            Assert.Equal(new object[] { "Perdas", "Bola", usuario.Nome }, new object[] { lista[0].TipoFluxoItemEstoque, lista[0].ProdutoSports, lista[0].Usuario });
            Assert.Equal(20m, s.SelectEstoqueSportsPorId(entrada, 0, empresa.Id).Data.Quantidade);
            Assert.Equal(3, s.SelectEstoqueSportsPorIdProduto(0, empresa.Id, escola.Id, bola.Id).Data.Count);
            // The balance as of today counts all three kept movements in one row per product.
            var saldo = Assert.Single(s.SelectEstoqueSportsConsolidado(empresa.Id, 0, new[] { escola.Id }, null, null, DateTime.Today).Data);
            Assert.Equal(new object[] { bola.Id, 16m }, new object[] { saldo.IdProdutoSports, saldo.Quantidade });
            // As of yesterday, before any movement was saved, no product has a balance.
            Assert.Empty(s.SelectEstoqueSportsConsolidado(empresa.Id, 0, null, null, null, DateTime.Today.AddDays(-1)).Data);
            // The movement export lists the three kept movements and leaves out the refused
            // duplicate.
            Assert.Equal(3, s.SelectEstoqueSportsConsolidadoExportar(empresa.Id, 0, null, new[] { bola.Id }, null, DateTime.Today).Data.Tables["txtMovimentacoes"].Rows.Count);
            // This export is filtered by the product's category instead of by school or product.
            var produto = Assert.Single(s.SelectEstoqueProdutoSportsConsolidadoExportar(empresa.Id, 0, null, null, new[] { bola.IdCategoriaProdutoSports }, DateTime.Today).Data.Tables["txtProdutos"].Rows.Cast<DataRow>());
            Assert.Equal(16m, Convert.ToDecimal(produto["Quantidade"]));

            Assert.True(s.AtivarDesativarEstoqueSports(perda, 0, empresa.Id).Sucesso);
            // Once the loss is toggled off, it leaves the balance, which becomes 20 − 3 = 17.
            Assert.Equal(17m, Assert.Single(s.SelectEstoqueSportsConsolidado(empresa.Id, 0, null, new[] { bola.Id }, null, DateTime.Today).Data).Quantidade);
        }
    }
}
