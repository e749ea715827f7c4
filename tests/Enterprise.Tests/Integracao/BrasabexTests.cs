using System;
using System.Linq;
using BririRex.Integracao.Brasabex;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Global;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Global;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The Brasabex ERP integration (ServiceIntegracao over SOAP): the token, and the loads that copy
    /// the ERP's users, clients and the rest into their staging tables, each with a fresh token.
    /// </summary>
    [Collection("Servidor")]
    public class BrasabexTests
    {
        /// <summary>
        /// The Servidor collection fixture starts the Host and database once for every class in the
        /// collection. This class takes the fixture but keeps nothing from it.
        /// </summary>
        public BrasabexTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AsCargasCopiamOsCadastrosDoErpParaAsTabelasDeCarga()
        {
            // Next(100000, 999999) gives a six-digit code from 100000 to 999998. The Single
            // lookups below expect one row per code, so a new value keeps rows from earlier runs
            // out of the match.
            int codigo = new Random().Next(100000, 999999);
            ApisExternas.Teste("URLBaseIntegracaoBrasabex", "UsuarioSimadri", new { Codigo = codigo, Nome = "Vendedor " + codigo, Cargo = "Representante", CodigoSuperior = 7 });
            ApisExternas.Teste("URLBaseIntegracaoBrasabex", "ClienteSimadri", new { Codigo = codigo, RazaoSocial = "Cliente " + codigo, CgcCnpj = "11444777000161", Cidade = "São Paulo" });
            ApisExternas.Teste("URLBaseIntegracaoBrasabex", "UsuarioVsClienteSimadri", new { CodigoUsuario = codigo, NomeUsuario = "Vendedor " + codigo, TipoUsuario = "R", CodigoCliente = codigo.ToString(), TipoCliente = "J", CodigoRepresentanteCliente = codigo });
            var servico = Soap.Canal<IServiceIntegracao>("ServiceIntegracao.svc");

            // The token is asked for first and its result is kept for the asserts. The load runs
            // after it, and nothing is asserted until both calls have returned.
            var token = servico.SelectAutenticacaoBrasabex();
            servico.SelectIntegracaoBrasabex();

            Assert.True(token.Sucesso, token.Mensagem);
            Assert.False(string.IsNullOrEmpty(token.Data.TokenApi));
            using (var contexto = new SydeRo.Context())
            {
                var usuario = contexto.CargaUsuarioBrasabex.Single(u => u.Codigo == codigo);
                Assert.Equal("Vendedor " + codigo, usuario.Nome);
                Assert.Equal(7, usuario.CodigoSuperior);
                var cliente = contexto.CargaClienteBrasabex.Single(c => c.Codigo == codigo);
                Assert.Equal("11444777000161", cliente.CgcCnpj);
                Assert.Equal("São Paulo", cliente.Cidade);
                var vinculo = contexto.CargaUsuarioClienteBrasabex.Single(v => v.CodigoUsuario == codigo);
                Assert.Equal("R", vinculo.TipoUsuario);
                Assert.Equal("J", vinculo.TipoCliente);
            }
        }
    
        /// <summary>
        /// Builds a saved order of company 5 for a new user and a new client, with one item for
        /// product P-100 and one for P-200. With comFilial true the order gets the new branch 01;
        /// with false its branch is null, which the refusal test relies on.
        /// </summary>
        static WellaNix.Pedidos.Pedido Pedido(bool comFilial)
        {
            var empresa = Registros.EmpresaDeId(5);
            var usuario = Cadastro.Usuario(empresa, "senha");
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), GUID = Guid.NewGuid().ToString(), IdEmpresa = empresa.Id });
            var filial = Cadastro.Salvar(new Filial { Codigo = "01", Nome = "Matriz", Descricao = "Matriz", IdEmpresa = empresa.Id });
            return Registros.Pedido(usuario, cliente, comFilial ? filial.Id : (int?)null, Registros.Produto(empresa, "P-100"), Registros.Produto(empresa, "P-200"));
        }

        [Fact]
        public void OPedidoPendenteVaiParaOErpComItensEFicaIntegrado()
        {
            var pedido = Pedido(true);

            // The asserts look only at this test's order, found again by its id.
            var retorno = Soap.Canal<IServiceIntegracao>("ServiceIntegracao.svc").InsertPedidoBrasabex();

            Assert.True(retorno.Sucesso, retorno.Mensagem);
            using (var contexto = new SydeRo.Context())
            {
                var enviado = contexto.Pedidos.Find(pedido.Id);
                Assert.Equal(5201, enviado.IdTipoStatusIntegracao);
                // int.Parse throws on a null or non-numeric code, so this check also fails when no
                // code came back.
                Assert.True(int.Parse(enviado.CodigoIntegracao) > 0);
                Assert.Contains(pedido.NumeroPedido, enviado.Json);
                Assert.All(contexto.PedidoItems.Where(i => i.IdPedido == pedido.Id).ToList(), i => Assert.Equal(5201, i.IdTipoStatusIntegracao));
            }
        }

        [Fact]
        public void CadaItemDoPedidoGuardaOProprioEnvio()
        {
            // The first item's product is swapped before the order goes out.
            var pedido = Pedido(true);
            // P-300 is a third product of the same company, so the swapped item's payload can be
            // told from the other item's.
            var outro = Registros.Produto(Registros.EmpresaDeId(5), "P-300");
            using (var contexto = new SydeRo.Context())
            {
                // OrderBy Id picks the first item created. The change is saved and the context
                // closed before the send, so the service reads the new product.
                contexto.PedidoItems.Where(i => i.IdPedido == pedido.Id).OrderBy(i => i.Id).First().IdProduto = outro.Id;
                contexto.SaveChanges();
            }

            Soap.Canal<IServiceIntegracao>("ServiceIntegracao.svc").InsertPedidoBrasabex();

            using (var contexto = new SydeRo.Context())
            {
                // Include loads each item's product with it, for the code check below.
                var itens = contexto.PedidoItems.Include("Produto").Where(i => i.IdPedido == pedido.Id).ToList();
                Assert.Equal(2, itens.Count);
                Assert.All(itens, i => Assert.Equal(5201, i.IdTipoStatusIntegracao));
                // Each item's Json must carry its own product code, so after the swap one item
                // shows P-300 and the other P-200.
                Assert.All(itens, i => Assert.Contains("\"ProCod\":\"" + i.Produto.Codigo + "\"", i.Json));
            }
        }

        [Fact]
        public void OPedidoQueOErpRecusaFicaComFalhaEAMensagemDoErp()
        {
            // Without a branch the ERP refuses the order, and then its items and its status.
            var pedido = Pedido(false);

            Soap.Canal<IServiceIntegracao>("ServiceIntegracao.svc").InsertPedidoBrasabex();

            using (var contexto = new SydeRo.Context())
            {
                var recusado = contexto.Pedidos.Find(pedido.Id);
                // A refused order has status 5203, keeps the ERP's text in ErroIntegracao and has
                // no integration code.
                Assert.Equal(5203, recusado.IdTipoStatusIntegracao);
                Assert.Contains("não encontrado", recusado.ErroIntegracao);
                Assert.Null(recusado.CodigoIntegracao);
            }
        }
    }
}
