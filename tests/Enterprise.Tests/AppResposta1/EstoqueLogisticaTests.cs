/*
 * Checks that a company's stocks come back with their items nested inside them, and that a user's
 * delivery history comes back with the items delivered. The test first saves a stock, an item, a
 * subordinate, a client from the user's portfolio, one delivery and one delivered item. It then
 * reads both lists through App.Lista and compares the JSON fields with the saved rows.
 */
using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Newtonsoft.Json.Linq;
using WellaNix.Estoques;
using Xunit;

namespace Enterprise.Tests.AppResposta1
{
    /// <summary>
    /// Stock and logistics in the app: the company's stocks with their items (EstoqueBusiness)
    /// and the user's delivery history with the items delivered (LogisticaBusiness), with their
    /// repositories and procedures.
    /// </summary>
    [Collection("Servidor")]
    public class EstoqueLogisticaTests
    {
        /// <summary>
        /// Receives the shared ServidorFixture of the "Servidor" collection and keeps nothing from
        /// it. The test reaches the server only through App and Cadastro.
        /// </summary>
        public EstoqueLogisticaTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void TrazOsEstoquesComItensEOHistoricoDeEntregas()
        {
            var usuario = App.UsuarioComCargo(out var cargo);
            var empresa = cargo.IdEmpresa;
            // The stock belongs to the role's company, so the company filter in the query further
            // down finds it.
            var estoque = Cadastro.Salvar(new Estoque { Nome = "Depósito", IdEmpresa = empresa });
            var item = Cadastro.Salvar(new ItemEstoque { Nome = "Display", Codigo = "D1", IdEstoque = estoque.Id, Imagem = "display.png" });
            var subordinado = App.Subordinado(usuario, "Caio");
            var cliente = App.ClienteDaCarteira(usuario, "Mercadinho");
            var entrega = Cadastro.Salvar(new Logistica { IdUsuario = usuario.Id, IdSubordinado = subordinado.Id, IdEmpresa = empresa, IdCliente = cliente.Id, GUID = Guid.NewGuid().ToString(), DataEnvio = DateTime.Now, DataRealizacao = DateTime.Now, CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            // A single LogisticaItem of quantity 3 is saved, so the delivery's nested list must
            // hold exactly this row.
            Cadastro.Salvar(new LogisticaItem { IdLogistica = entrega.Id, IdItemEstoque = item.Id, IdTipoFluxoItemEstoque = 5101, Quantidade = 3 });

            // Assert.Single passes only if the company has exactly this one stock, so the query
            // must not return stocks of other companies.
            var lido = (JObject)Assert.Single(App.Lista("SelectEstoque?IdEmpresa=" + empresa));
            Assert.Equal(estoque.Id, (int)lido["Id"]);
            Assert.Equal("Depósito", (string)lido["Nome"]);
            var itemLido = Assert.Single((JArray)lido["ListaItemEstoque"]);
            Assert.Equal(item.Id, (int)itemLido["Id"]);
            Assert.Equal("D1", (string)itemLido["Codigo"]);
            // The image is only checked by suffix because the answer may add a prefix to the
            // stored file name "display.png".
            Assert.EndsWith("display.png", (string)itemLido["Imagem"]);

            // The history is filtered by both company and user. Cliente and Subordinado come back
            // as names looked up from the ids stored on the delivery, not as ids.
            lido = (JObject)Assert.Single(App.Lista("SelectHistoricoLogistica?IdEmpresa=" + empresa + "&IdUsuario=" + usuario.Id));
            Assert.Equal(entrega.Id, (int)lido["Id"]);
            Assert.Equal("Mercadinho", (string)lido["Cliente"]);
            Assert.Equal(subordinado.Nome, (string)lido["Subordinado"]);
            var entregue = Assert.Single((JArray)lido["ListaHistoricoLogisticaItem"]);
            // The delivered item is reported by the stock item's name "Display", not by its code
            // "D1".
            Assert.Equal("Display", (string)entregue["ItemEstoque"]);
            Assert.Equal(3, (int)entregue["Quantidade"]);
        }
    }
}
