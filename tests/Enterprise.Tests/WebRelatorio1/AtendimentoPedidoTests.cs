/*
 * Seeds a Cena with a service registration, its service and answers, and a set of orders, then
 * calls the report methods of Cena.Servico and reads their DataSet columns through Cena.Coluna and
 * Cena.Numeros. Each test builds its own Cena, so its ids and names do not collide with other
 * tests. The first test follows one service from the period summary down to its answers, criteria
 * and registration; the second checks order totals at three levels of detail and the portfolio
 * clients left without an order.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Usuarios;
using Xunit;

namespace Enterprise.Tests.WebRelatorio1
{
    /// <summary>
    /// The service (Atendimento) reports and the order reports over SOAP (DataSets): the period's
    /// services with one service's answers, criteria and registration; the user's orders in
    /// summary, in detail (of one number) and item by item; the portfolio clients with no order.
    /// </summary>
    [Collection("Servidor")]
    public class AtendimentoPedidoTests
    {
        /// <summary>
        /// Asking for ServidorFixture places the class in the shared Servidor collection; the
        /// fixture itself is not kept.
        /// </summary>
        public AtendimentoPedidoTests(ServidorFixture servidor)
        {
        }

        [Fact]
        public void AtendimentosDoPeriodoComRespostasCriteriosECadastro()
        {
            var cena = new Cena();
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            var cadastro = Cadastro.Salvar(new AtendimentoCadastro { Nome = "Maria", Documento = "123", IdUsuario = u, IdEmpresa = e, DataEnvio = DateTime.Today, DataRealizacao = DateTime.Today });
            var atendimento = Cadastro.Salvar(new Atendimento
            {
                Nome = "Maria", Documento = "123", GUID = Guid.NewGuid().ToString(), IdAtendimentoCadastro = cadastro.Id, IdUsuario = u, IdCargo = cena.Cargo.Id, IdEmpresa = e,
                IdDiretoria = cena.Diretoria.Id, IdRegional = cena.Regional.Id, IdFilial = cena.Filial.Id, DataEnvio = DateTime.Today, DataRealizacao = DateTime.Today
            });
            // An answer of an ordinary evaluation on the same day; the summary still expects 2
            // answers, those of the two service details only.
            cena.Resposta(cena.Avaliacao(902, DateTime.Today), 441, "");
            var criterio = Cadastro.Salvar(new Criterio { Nome = "Atendimento cordial", IdEmpresa = e });
            Cadastro.Salvar(new AtendimentoDetalhe { IdAtendimento = atendimento.Id, IdQuestionario = cena.Questionario.Id, Resposta = "Sim", Correta = true });
            // The second detail carries a criterion and an action, which is the row
            // SelectAtendimentoSinteticoCriterioAcao is expected to return.
            Cadastro.Salvar(new AtendimentoDetalhe { IdAtendimento = atendimento.Id, IdQuestionario = cena.Questionario.Id, IdCriterio = criterio.Id, Resposta = "Não", RespostaAcao = "Treinar" });
            // Placing the executor under the supervisor lets the summary filtered by the
            // supervisor find this service; filtered by the executor himself as superior it
            // expects nothing.
            Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = u, IdSuperior = cena.Supervisor.Id });
            var s = Cena.Servico;

            var sintetico = s.SelectAtendimentoSintetico(e, u, null, null, null, null, null, null, new[] { cena.Supervisor.Id }, null, DateTime.Today, DateTime.Today);
            Assert.True(sintetico.Sucesso, sintetico.Mensagem);
            Assert.Equal(new[] { atendimento.Id.ToString() }, Cena.Coluna(sintetico.Data, "IdAtendimento"));
            Assert.Equal(new[] { 2m }, Cena.Numeros(sintetico.Data, "Respostas"));
            Assert.Empty(Cena.Coluna(s.SelectAtendimentoSintetico(e, u, null, null, null, null, null, null, new[] { u }, null, DateTime.Today, DateTime.Today).Data, "Nome"));
            Assert.Equal(new[] { "Sim", "Não" }, Cena.Coluna(s.SelectAtendimentoSinteticoQuestionario(atendimento.Id, u, e).Data, "Resposta"));
            var acoes = s.SelectAtendimentoSinteticoCriterioAcao(atendimento.Id, u, e);
            Assert.Equal(new[] { "Atendimento cordial Treinar" }, new[] { Cena.Coluna(acoes.Data, "Criterio")[0] + " " + Cena.Coluna(acoes.Data, "RespostaAcao")[0] });
            var registro = s.SelectAtendimentoSinteticoCadastro(atendimento.Id, u, e);
            Assert.Equal(new[] { "Maria", cena.Executor.Nome }, new[] { Cena.Coluna(registro.Data, "Nome")[0], Cena.Coluna(registro.Data, "Usuario")[0] });
        }

        [Fact]
        public void PedidosDoUsuarioEClientesSemPedido()
        {
            var cena = new Cena();
            int e = cena.Empresa.Id, u = cena.Executor.Id;
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1207 });
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", IdEmpresa = e });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30D", IdFormaPagamento = forma.Id, IdTipoPagamento = 4502, IdEmpresa = e });
            var arroz = cena.Produto(Cadastro.Unico("Arroz "));
            var feijao = cena.Produto(Cadastro.Unico("Feijão "));
            // Local factory so every order shares client, payment condition, status, return record
            // and a check-in of now, which keeps them all inside today's period; only the number
            // and the user vary.
            Pedido Pedido(string numero, int idUsuario) => Cadastro.Salvar(new Pedido { NumeroPedido = numero, IdUsuario = idUsuario, IdCliente = cena.Cliente.Id, IdEmpresa = e, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = 4600, IdJsonRetorno = json.Id, GUID = Guid.NewGuid().ToString(), CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            var primeiro = Pedido("P-1", u);
            Cadastro.Salvar(new PedidoItem { IdPedido = primeiro.Id, IdProduto = arroz.Id, Quantidade = 2, Valor = 10m, ValorComDesconto = 9m });
            Cadastro.Salvar(new PedidoItem { IdPedido = primeiro.Id, IdProduto = feijao.Id, Quantidade = 1, Valor = 7m, ValorComDesconto = 7m });
            Cadastro.Salvar(new PedidoItem { IdPedido = Pedido("P-2", u).Id, IdProduto = arroz.Id, Quantidade = 5, Valor = 10m, ValorComDesconto = 10m });
            // P-3 belongs to the supervisor and must not appear in any of the executor's order
            // reports.
            Pedido("P-3", cena.Supervisor.Id);
            var semPedido = cena.NovoCliente();
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = u, IdCliente = cena.Cliente.Id });
            // Both clients are in the executor's portfolio, but only semPedido has no order, so it
            // is the single client expected in the no-order report.
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = u, IdCliente = semPedido.Id });
            var s = Cena.Servico;
            DateTime hoje = DateTime.Today;

            var resumido = s.SelectPedidoResumido(u, e, hoje, hoje);
            Assert.True(resumido.Sucesso, resumido.Mensagem);
            Assert.Equal(new[] { "P-1", "P-2" }, Cena.Coluna(resumido.Data, "NumeroPedido"));
            // Totals use the list value, not the discounted one: P-1 is 2 × 10 + 1 × 7 = 27 and
            // P-2 is 5 × 10 = 50.
            Assert.Equal(new[] { 27m, 50m }, Cena.Numeros(resumido.Data, "Total"));
            Assert.Equal("Realizado", Cena.Coluna(resumido.Data, "Status")[0]);
            var detalhado = s.SelectPedidoDetalhado(u, e, "P-1", hoje, hoje);
            Assert.True(detalhado.Sucesso, detalhado.Mensagem);
            Assert.Equal(new[] { arroz.Nome, feijao.Nome }, Cena.Coluna(detalhado.Data, "Produto"));
            // The detail asked for P-1 lists only its two items, with discounted values 9 and 7;
            // P-2's item stays out.
            Assert.Equal(new[] { 9m, 7m }, Cena.Numeros(detalhado.Data, "ValorComDesconto"));
            var analitico = s.SelectPedidoAnalitico(u, e, hoje, hoje);
            Assert.True(analitico.Sucesso, analitico.Mensagem);
            // The item view gives one row per item of both orders, each Quantidade × Valor: 2 × 10
            // = 20, 1 × 7 = 7 and 5 × 10 = 50.
            Assert.Equal(new[] { 20m, 7m, 50m }, Cena.Numeros(analitico.Data, "Total"));

            var clientes = s.SelectRelatorioClientesSemPedido(e, u, null, null, null, null, null, null, null, new[] { u }, hoje, hoje);
            Assert.True(clientes.Sucesso, clientes.Mensagem);
            Assert.Equal(new[] { semPedido.Nome }, Cena.Coluna(clientes.Data, "Cliente"));
        }
    }
}
