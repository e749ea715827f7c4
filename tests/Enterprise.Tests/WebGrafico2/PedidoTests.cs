using System;
using System.Linq;
using Enterprise.Tests.Dados;
using Enterprise.Tests.Host;
using Enterprise.Tests.WebGrafico1;
using QualeMex.Graficos;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using Xunit;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The order charts of ServiceWebGrafico over SOAP: orders and their value in reais per seller
    /// and per supervisor, the sales goal against the value sold, the portfolio's stores with orders,
    /// and the stores that bought each product, narrowed by store and product family.
    /// </summary>
    [Collection("Servidor")]
    public class PedidoTests
    {
        public PedidoTests(ServidorFixture servidor)
        {
        }

        static string[] Linhas(global::ZenraVel.Retornos.Retorno<System.Collections.Generic.List<GraficosChatsJsDTO>> r)
        {
            Assert.True(r.Sucesso, r.Mensagem);
            return r.Data.Select(g => g.Labels + "=" + g.Datas.ToString("0.##") + (g.Previsto == null ? "" : " " + g.Previsto + "/" + g.Realizado + " " + g.Porcentagem)).ToArray();
        }

        [Fact]
        public void PedidosPorVendedorSupervisorMetaCoberturaEPositivacao()
        {
            var v = new Visitas();
            var e = v.Empresa.Id;
            var sup = v.Usuario(EnumTipoCargo.Supervisor);
            var ana = v.Usuario(EnumTipoCargo.Promotor, sup);
            var bia = v.Usuario(EnumTipoCargo.Promotor, sup);
            Cliente loja1 = v.Cliente(), loja2 = v.Cliente(), loja3 = v.Cliente();
            var familia = Cadastro.Salvar(new Familia { Nome = Cadastro.Unico("Família "), IdEmpresa = e });
            var p1 = v.Produto();
            Campo.Alterar<Produto>(p1.Id, p => p.IdFamilia = familia.Id);
            var p2 = v.Produto();
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1207 });
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", IdEmpresa = e });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30D", IdFormaPagamento = forma.Id, IdTipoPagamento = 4502, IdEmpresa = e });
            void Pedir(Usuario vendedor, Cliente loja, params (Produto produto, int quantidade, decimal valor)[] itens)
            {
                var pedido = Cadastro.Salvar(new Pedido { NumeroPedido = Cadastro.Unico("P"), IdUsuario = vendedor.Id, IdCliente = loja.Id, IdEmpresa = e, IdCondicaoPagamento = condicao.Id, IdTipoStatusPedido = 4600, IdJsonRetorno = json.Id, GUID = Guid.NewGuid().ToString(), CheckIn = DateTime.Now, CheckOut = DateTime.Now });
                foreach (var i in itens)
                    Cadastro.Salvar(new PedidoItem { IdPedido = pedido.Id, IdProduto = i.produto.Id, Quantidade = i.quantidade, Valor = i.valor, ValorComDesconto = i.valor });
            }
            Pedir(ana, loja1, (p1, 2, 10m), (p2, 1, 7m));
            Pedir(ana, loja2, (p1, 5, 10m));
            Pedir(bia, loja1, (p2, 3, 5m));
            foreach (var loja in new[] { loja1, loja2, loja3 })
                Cadastro.Salvar(new UsuarioCliente { IdUsuario = ana.Id, IdCliente = loja.Id });
            Cadastro.Salvar(new UsuarioCliente { IdUsuario = bia.Id, IdCliente = loja1.Id });
            Cadastro.Salvar(new Meta { IdUsuario = ana.Id, IdEmpresa = e, ValorMetaDecimal = 100m, DataReferencia = Grafico.Hoje });
            var canal = Grafico.Canal();
            var hoje = Grafico.Hoje;
            string[] Ordem(params string[] linhas) => linhas.OrderBy(l => l).ToArray();

            Assert.Equal(Ordem(ana.Nome + "=2", bia.Nome + "=1"), Linhas(canal.SelectGraficoPedidoVendedor(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(new[] { ana.Nome + "=1" }, Linhas(canal.SelectGraficoPedidoVendedor(e, 0, hoje, hoje, new[] { loja2.Id }, null, null, null)));
            Assert.Equal(Ordem(ana.Nome + "=77", bia.Nome + "=15"), Linhas(canal.SelectGraficoPedidoRealVendedor(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(new[] { ana.Nome + "=70" }, Linhas(canal.SelectGraficoPedidoRealVendedor(e, 0, hoje, hoje, null, new[] { familia.Id }, null, null)));
            Assert.Equal(new[] { sup.Nome + "=3" }, Linhas(canal.SelectGraficoPedidoSupervisor(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(new[] { sup.Nome + "=15" }, Linhas(canal.SelectGraficoPedidoRealSupervisor(e, 0, hoje, hoje, null, null, null, new[] { bia.Id })));

            Assert.Equal(new[] { ana.Nome + "=100 100.00/77.00 77.00" }, Linhas(canal.SelectGraficoMetaRealizadoPedido(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(Ordem(ana.Nome + "=3 3/2 66.67", bia.Nome + "=1 1/1 100.00"), Linhas(canal.SelectGraficoCoberturaPedido(e, 0, hoje, hoje, null, null, null, null)));
            Assert.Equal(new[] { ana.Nome + "=3 3/1 33.33" }, Linhas(canal.SelectGraficoCoberturaPedido(e, 0, hoje, hoje, null, null, new[] { p2.Id }, new[] { ana.Id })));
            Assert.Equal(Ordem(p1.Nome + "=2", p2.Nome + "=1"), Linhas(canal.SelectGraficoPositivacaoPedido(e, 0, hoje, hoje, null, null, null, null)));
        }
    }
}
