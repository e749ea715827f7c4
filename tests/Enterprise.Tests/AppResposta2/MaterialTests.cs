/*
 * Checks the app's material endpoints against one material. The material has an ideal price, a
 * banner link and a protective equipment stock of 5. One request for it is made at a client with a
 * known address, with one item and one status. Every image is expected back joined to the server's
 * file base address, which is held in Arquivos.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Avaliacoes;
using WellaNix.Clientes;
using WellaNix.EPIs;
using WellaNix.SolicitacaoMaterials;
using Xunit;

namespace Enterprise.Tests.AppResposta2
{
    /// <summary>
    /// Materials in the app: the company's materials with price and stock (SelectMaterial) and their
    /// banners (SelectMaterialBandeira); the user's requests (SelectSolicitacaoMaterial), their items
    /// (SelectSolicitacaoMaterialItem), statuses (SelectStatusSolicitacaoMaterial) and this month's
    /// count per client (SelectSolicitacaoMaterialRealizadoMes); and the user's protective equipment
    /// stock (SelectEstoqueEPI).
    /// </summary>
    [Collection("Servidor")]
    public class MaterialTests
    {
        /// <summary>
        /// xUnit passes in the fixture shared by the "Servidor" collection; the tests reach the
        /// server only through App.
        /// </summary>
        public MaterialTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// The server's file base address, placed in front of stored file names such as "luva.png".
        /// </summary>
        const string Arquivos = "http://127.0.0.1:8080/arquivos/";

        [Fact]
        public void OsMateriaisASolicitacaoDoUsuarioEOEstoque()
        {
            var empresa = Cadastro.Empresa();
            var usuario = Cadastro.Usuario(empresa, "s");
            int e = empresa.Id;
            var luva = Cadastro.Salvar(new Material { Nome = "Luva", Codigo = "L1", Descricao = "Látex", Imagem = "luva.png", IdEmpresa = e });
            Cadastro.Salvar(new MaterialPreco { IdMaterial = luva.Id, ValorIdeal = 12.5m });
            var bandeira = Cadastro.Salvar(new Bandeira { Nome = "Bandeira", IdEmpresa = e });
            var vinculo = Cadastro.Salvar(new MaterialBandeira { IdMaterial = luva.Id, IdBandeira = bandeira.Id });
            // The client is saved with an address (street, number, district, city, state) so that
            // the request can report where it is.
            var loja = Cadastro.Cliente(new Cliente { Nome = "Loja", IdEmpresa = e }, "Rua A", "10", "Centro", "Santos", "SP");
            var json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1200 });
            var pedido = Cadastro.Salvar(new SolicitacaoMaterial { IdUsuario = usuario.Id, IdCliente = loja.Id, IdEmpresa = e, IdJsonRetorno = json.Id, GUID = "s", NumeroSolicitacao = 77 });
            Cadastro.Salvar(new SolicitacaoMaterialItem { IdSolicitacaoMaterial = pedido.Id, IdMaterial = luva.Id, Valor = 12.5m, Quantidade = 3, Observacao = "Tamanho M" });
            Cadastro.Salvar(new StatusSolicitacaoMaterial { IdSolicitacaoMaterial = pedido.Id, Descricao = "Recebido", IdTipoStatusSolicitacao = 8400, Cor = "#ccc" });
            // The stock row of 5 units is the figure that SelectMaterial reports as
            // QtdeDisponivel.
            var estoque = Cadastro.Salvar(new EstoqueEPI { IdMaterial = luva.Id, Qtde = 5, IdTipoStatusEstoqueEPI = 9200, IdCliente = loja.Id, IdEmpresa = e, IdUsuarioInclusao = usuario.Id, IdUsuario = usuario.Id, IdAtualizacaoEstoqueEPI = 9600 });
            string u = "&IdUsuario=" + usuario.Id;

            var material = Assert.Single(App.Lista("SelectMaterial?IdEmpresa=" + e));
            // The price is formatted with "0.0#" in the invariant culture, so 12.5m reads "12.5"
            // on any machine.
            Assert.Equal(new[] { "Luva", Arquivos + "luva.png", "12.5", "5" }, new[] { (string)material["Nome"], (string)material["Imagem"], ((decimal)material["ValorIdeal"]).ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture), (string)material["QtdeDisponivel"] });
            // The banner link comes back with its own id and the ids of the material and the
            // banner.
            Assert.Equal(new[] { vinculo.Id + " " + luva.Id + " " + bandeira.Id }, App.Lista("SelectMaterialBandeira?IdEmpresa=" + e).Select(m => m["Id"] + " " + m["IdMaterial"] + " " + m["IdBandeira"]));

            var solicitacao = Assert.Single(App.Lista("SelectSolicitacaoMaterial?IdEmpresa=" + e + u));
            // Endereco joins street, number and district as "Rua A, 10 - Centro". The city and
            // state are not part of it.
            Assert.Equal(new[] { "77", "Loja", "Rua A, 10 - Centro" }, new[] { "NumeroSolicitacao", "Cliente", "Endereco" }.Select(k => (string)solicitacao[k]));
            var item = Assert.Single(App.Lista("SelectSolicitacaoMaterialItem?IdSolicitacaoMaterial=" + pedido.Id + u));
            Assert.Equal(new[] { "Luva", Arquivos + "luva.png", "3", "Tamanho M" }, new[] { "Material", "ImagemMaterial", "Quantidade", "Observacao" }.Select(k => (string)item[k]));
            var status = Assert.Single(App.Lista("SelectStatusSolicitacaoMaterial?IdSolicitacaoMaterial=" + pedido.Id + u));
            // Descricao is the text saved on the status. TipoStatusSolicitacao is the name of the
            // status type, so the two differ.
            Assert.Equal(new[] { "Recebido", "Solicitado", "#ccc" }, new[] { "Descricao", "TipoStatusSolicitacao", "Cor" }.Select(k => (string)status[k]));
            // One request at the client this month gives a count of 1 for that client.
            Assert.Equal(new[] { loja.Id + " 1" }, App.Lista("SelectSolicitacaoMaterialRealizadoMes?IdUsuario=" + usuario.Id).Select(m => m["IdCliente"] + " " + m["Quantidade"]));

            var epi = Assert.Single(App.Lista("SelectEstoqueEPI?IdEmpresa=" + e + u));
            // The stock row reports its id, the material's name, the quantity of 5, its status
            // name and the full image address.
            Assert.Equal(new[] { estoque.Id.ToString(), "Luva", "5", "Disponivel", Arquivos + "luva.png" }, new[] { "IdEstoqueEPI", "Material", "Quantidade", "TipoStatus", "Imagem" }.Select(k => (string)epi[k]));
        }
    }
}
