/*
 * Checks the monthly morning targets for a seller and the manager's view of them. The seller has a
 * target of 200 for a product this month and one of 999 last month. Today's daily record holds a
 * sale of 50. The detailed query nests the month's target by subcategory, then product, then day,
 * and the achieved percentage is 50 / 200 = 25. The team query, asked as the manager, sums the
 * same figures per subordinate.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Metas;
using WellaNix.Produtos;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Morning targets in the app: the user's targets of the month by subcategory, product and day,
    /// and the manager's view of the team (MetaMatinalBusiness, MetaMatinalRepositorio,
    /// SelectMetaMatinalDetalhado and SelectMetaMatinalGerencial). Another month's targets don't
    /// count.
    /// </summary>
    [Collection("Servidor")]
    public class MetaMatinalTests
    {
        /// <summary>
        /// Receives the shared fixture and leaves it unused.
        /// </summary>
        public MetaMatinalTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazAsMetasDoMesDoUsuarioEDaEquipe()
        {
            var gestor = App.UsuarioComCargo(out var cargo);
            var vendedor = App.Subordinado(gestor, "Vendedor");
            var empresa = cargo.IdEmpresa;
            var categoria = Cadastro.Salvar(new Categoria { Nome = "Frios", Descricao = "Frios", IdEmpresa = empresa });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = "Queijos", IdCategoria = categoria.Id });
            var marca = Cadastro.Salvar(new Marca { Nome = "Serra", Descricao = "Serra", IdEmpresa = empresa });
            // The product links to the subcategory "Queijos", which is the level where the targets
            // are grouped.
            var produto = Cadastro.Salvar(new Produto { Nome = "Queijo minas", IdEmpresa = empresa, IdTipoProduto = 700, IdSubCategoria = sub.Id, IdMarca = marca.Id });
            var hoje = DateTime.Today;
            var meta = Cadastro.Salvar(new MetaMatinal { IdProduto = produto.Id, IdUsuario = vendedor.Id, Valor = 200, Sugestao = 10, Mes = hoje.Month, Ano = hoje.Year });
            // Last month's target of 999 must not be counted in this month's totals.
            Cadastro.Salvar(new MetaMatinal { IdProduto = produto.Id, IdUsuario = vendedor.Id, Valor = 999, Mes = hoje.AddMonths(-1).Month, Ano = hoje.AddMonths(-1).Year });
            // DataReferencia is stored as a dd/MM/yyyy string of today. This daily record feeds
            // the sales figures below.
            var dia = Cadastro.Salvar(new MetaMatinalUsuario { IdMetaMatinal = meta.Id, Valor = 50, Sugestao = 12, DataReferencia = hoje.ToString("dd/MM/yyyy") });

            // Only the current month's target comes back, as one entry.
            var lida = (JObject)Assert.Single(App.Lista("SelectMetaMatinalDetalhado?IdUsuario=" + vendedor.Id + "&IdEmpresa=" + empresa));
            Assert.Equal(meta.Id, (int)lida["Id"]);
            Assert.Equal(hoje.Month, (int)lida["Mes"]);
            var subLida = Assert.Single((JArray)lida["ListaSubCategoria"]);
            Assert.Equal("Queijos", (string)subLida["SubCategoria"]);
            Assert.Equal(200m, (decimal)subLida["MetaMensal"]);
            Assert.Equal(50m, (decimal)subLida["VendaDiaria"]);
            // VendaDiaria is the day's 50 against MetaMensal 200, and 50 / 200 gives 25 percent.
            Assert.Equal(25m, (decimal)subLida["PorcentagemAtingidoMensal"]);
            var produtoLido = Assert.Single((JArray)subLida["ListaProduto"]);
            Assert.Equal("Queijo minas", (string)produtoLido["Produto"]);
            // The day's record appears under the product by its own id.
            Assert.Equal(dia.Id, (int)Assert.Single((JArray)produtoLido["ListaDias"])["IdMetaMatinalUsuario"]);

            // Asked as the manager, the query returns one row for the subordinate seller. Its
            // figures match the seller's own view: 200 target, 50 sold, 25 percent.
            var equipe = Assert.Single(App.Lista("SelectMetaMatinalGerencial?IdUsuario=" + gestor.Id + "&IdEmpresa=" + empresa));
            Assert.Equal(vendedor.Id, (int)equipe["IdUsuario"]);
            Assert.Equal(200m, (decimal)equipe["MetaMensal"]);
            Assert.Equal(50m, (decimal)equipe["VendaMensal"]);
            Assert.Equal(25m, (decimal)equipe["PorcentagemAtingidoMensal"]);
        }
    }
}
