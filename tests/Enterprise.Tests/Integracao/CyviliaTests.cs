using System;
using System.Linq;
using BririRex.Integracao.Brasabex;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Clientes;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.Integracao
{
    /// <summary>
    /// The Cyvilia integration of its company (66), run on ServiceIntegracao as a scheduler would (no
    /// client calls these): the loads bring Cyvilia's clients and portfolio in (BulkCargaCyvilia,
    /// BulkCargaCarteiraClienteCyvilia); the send takes new clients and pending orders out, checking
    /// each item's stock first; the status poll carries Cyvilia's budget status back.
    /// </summary>
    [Collection("Servidor")]
    public class CyviliaTests
    {
        /// <summary>
        /// The Servidor collection fixture starts the Host and database once for every class in the
        /// collection. This class takes the fixture but keeps nothing from it.
        /// </summary>
        public CyviliaTests(ServidorFixture servidor)
        {
        }

        /// <summary>
        /// Gives eight random digits as text, from 10000000 to 99999998, used to build unique
        /// documents and product codes.
        /// </summary>
        static string Numero() => new Random().Next(10000000, 99999999).ToString();

        /// <summary>
        /// A new context per call reads the row as the service last saved it, not a cached copy.
        /// 5200 is the status the loop below treats as still pending.
        /// </summary>
        static bool Pendente(int idPedido)
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Pedidos.Find(idPedido).IdTipoStatusIntegracao == 5200;
        }

        [Fact]
        public void AsCargasTrazemOsClientesEEncerramAsCarteirasQueOErpNaoTemMais()
        {
            var empresa = Registros.EmpresaDeId(66);
            // Each CNPJ is the eight digits plus 000100 and each CPF the eight digits plus 001.
            // For example, 12345678 gives CNPJ 12345678000100 (14 characters) and CPF 12345678001
            // (11).
            string cnpj = Numero() + "000100", cnpjAntigo = Numero() + "000100", cpf = Numero() + "001";
            // The client goes to the Industria address setting and the portfolio link goes to the
            // other Cyvilia setting. Coordinates are sent as text.
            ApisExternas.Teste("URLBaseIntegracaoCyviliaIndustria", "clientes", new { codcliente = "7001", cliente = "Mercado " + cnpj, doccliente = cnpj, endereco = "Rua Augusta", numero = "1500", bairro = "Consolação", cidade = "São Paulo", estado = "SP", latitude = "-23.558", longitude = "-46.66" });
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "carteiraclientes", new { doccliente = cnpj, docvendedor = cpf });
            // The vendor is matched to the portfolio by CPF. The old client's CNPJ is not in the
            // ERP portfolio, so its link to this vendor is the one the load should end.
            var vendedor = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Vendedor "), Login = Cadastro.Unico("login"), Senha = "s", CPF = cpf, IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            var antigo = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Antigo "), CNPJ = cnpjAntigo, IdEmpresa = empresa.Id });
            var vinculo = Cadastro.Salvar(new UsuarioCliente { IdUsuario = vendedor.Id, IdCliente = antigo.Id });

            // Runs the client load and the portfolio load in one call.
            new ServiceIntegracao().CargasCyvilia();

            using (var contexto = new SydeRo.Context())
            {
                var cliente = contexto.Cliente.Single(c => c.IdEmpresa == 66 && c.CNPJ == cnpj);
                Assert.Equal("7001", cliente.Codigo);
                Assert.Equal("Mercado " + cnpj, cliente.Nome);
                Assert.Equal("São Paulo", cliente.Cidade);
                // The latitude text -23.558 is stored as the number -23.558.
                Assert.Equal(-23.558, cliente.Latitude);
                // The link is found again by its id: it still exists but is no longer active.
                Assert.False(contexto.UsuarioClientes.Find(vinculo.Id).Ativo);
            }
        }

        [Fact]
        public void UmVendedorSemCargoAtivoNaCarteiraNaoImpedeOsVinculosDosOutros()
        {
            var empresa = Registros.EmpresaDeId(66);
            string cnpj = Numero() + "000100", semCargo = Numero() + "001", comCargo = Numero() + "001";
            ApisExternas.Teste("URLBaseIntegracaoCyviliaIndustria", "clientes", new { codcliente = "7002", cliente = "Mercado " + cnpj, doccliente = cnpj, endereco = "Rua Augusta", numero = "1600", bairro = "Consolação", cidade = "São Paulo", estado = "SP", latitude = "-23.558", longitude = "-46.66" });
            // Sends two portfolio entries for the same client. One vendor has no role and the
            // other has an active role.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "carteiraclientes", new[] { new { doccliente = cnpj, docvendedor = semCargo }, new { doccliente = cnpj, docvendedor = comCargo } });
            Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Vendedor "), Login = Cadastro.Unico("login"), Senha = "s", CPF = semCargo, IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            var vendedor = Cadastro.Salvar(new Usuario { Nome = Cadastro.Unico("Vendedor "), Login = Cadastro.Unico("login"), Senha = "s", CPF = comCargo, IdEmpresa = empresa.Id, IdCompanhia = empresa.IdCompanhia });
            // Only the comCargo vendor gets a role, of type 301, starting today.
            var cargo = Cadastro.Salvar(new WellaNix.Cargos.Cargo { Nome = "Vendedor", IdTipoCargo = 301, IdEmpresa = empresa.Id });
            Cadastro.Salvar(new UsuarioCargo { IdUsuario = vendedor.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today });

            new ServiceIntegracao().CargasCyvilia();

            using (var contexto = new SydeRo.Context())
            {
                var cliente = contexto.Cliente.Single(c => c.IdEmpresa == 66 && c.CNPJ == cnpj);
                // The vendor with a role gets an active link even though the other entry's vendor
                // has none. The roleless vendor's link is not checked.
                Assert.True(contexto.UsuarioClientes.Single(v => v.IdUsuario == vendedor.Id && v.IdCliente == cliente.Id).Ativo);
            }
        }

        [Fact]
        public void OsPedidosVaoComEstoqueEOStatusDoErpVolta()
        {
            var empresa = Registros.EmpresaDeId(66);
            var usuario = Cadastro.Usuario(empresa, "senha");
            // The new client has no Codigo. After the send it must have one, which shows that new
            // clients go out along with the orders.
            var cliente = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), RazaoSocial = "Loja Ltda", CNPJ = Numero() + "000155", IdEmpresa = empresa.Id });
            // Three product codes: comEstoque orders codigo and justo, and faltando orders only
            // semEstoque.
            string codigo = Numero(), justo = Numero(), semEstoque = Numero();
            var comEstoque = Registros.Pedido(usuario, cliente, null, Registros.Produto(empresa, codigo), Registros.Produto(empresa, justo));
            var faltando = Registros.Pedido(usuario, cliente, null, Registros.Produto(empresa, semEstoque));
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + codigo, new { saldo = 50 });
            // A saldo equal to the ordered quantity (2) covers the item.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + justo, new { saldo = 2 });
            // A saldo of 1 is under the ordered 2, so faltando is the order short of stock.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "estoque/" + semEstoque, new { saldo = 1 });
            // One service instance serves every send run and the status poll.
            var servico = new ServiceIntegracao();

            // A pending order short of stock stops the run where it is reached (and leaves the
            // pending list), so orders other tests left pending before these may take more runs.
            var envio = servico.InsertPedidoCyvilia();
            // Runs at most 30 more times. envio keeps the last run's result, which is the one
            // asserted.
            for (int i = 0; i < 30 && Pendente(comEstoque.Id); i++)
                envio = servico.InsertPedidoCyvilia();

            // The run that sends the order also reaches the one short of stock, and reports it.
            Assert.False(envio.Sucesso);
            string orcamento;
            using (var contexto = new SydeRo.Context())
            {
                Assert.False(string.IsNullOrEmpty(contexto.Cliente.Find(cliente.Id).Codigo));
                var enviado = contexto.Pedidos.Find(comEstoque.Id);
                // After the send the order has status 4609. CodigoIntegracao holds the budget
                // number that the status stub is keyed by.
                Assert.Equal(4609, enviado.IdTipoStatusIntegracao);
                orcamento = enviado.CodigoIntegracao;
                // The sent Json names the first product's code.
                Assert.Contains(codigo, enviado.Json);
                // The short order gets status 5204 instead of staying pending.
                Assert.Equal(5204, contexto.Pedidos.Find(faltando.Id).IdTipoStatusIntegracao);
            }

            // The stub answers Faturado for this budget. The poll must turn that into order status
            // 4605, which is a field apart from the integration status.
            ApisExternas.Teste("URLBaseIntegracaoCyvilia", "status/" + orcamento, new { status = "Faturado" });
            servico.AtualizaStatusPedidoCyvilia();

            using (var contexto = new SydeRo.Context())
                Assert.Equal(4605, contexto.Pedidos.Find(comEstoque.Id).IdTipoStatusPedido);
        }
    }
}
