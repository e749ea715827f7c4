using System;
using Enterprise.Tests.Dados;
using Enterprise.Tests.WebGrafico1;
using WellaNix.Clientes;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using WellaNix.Usuarios;

namespace Enterprise.Tests.WebGrafico2
{
    /// <summary>
    /// The sales of a company of its own (WebGrafico1's Visitas: users, stores, products) under one
    /// payment condition: orders placed today with their items, written through the program's Context.
    /// </summary>
    public class Vendas
    {
        public Visitas V { get; } = new Visitas();
        public int E { get { return V.Empresa.Id; } }
        public CondicaoPagamento Condicao { get; }
        readonly WellaNix.Avaliacoes.JsonRetorno json;

        public Vendas()
        {
            json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1207 });
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", IdEmpresa = E });
            Condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30D", IdFormaPagamento = forma.Id, IdTipoPagamento = 4502, IdEmpresa = E });
        }

        /// <summary>The seller's order at the store, with its items (product, quantity, unit price).</summary>
        public Pedido Pedir(Usuario vendedor, Cliente loja, params (Produto produto, int quantidade, decimal valor)[] itens)
        {
            var pedido = Cadastro.Salvar(new Pedido { NumeroPedido = Cadastro.Unico("P"), IdUsuario = vendedor.Id, IdCliente = loja.Id, IdEmpresa = E, IdCondicaoPagamento = Condicao.Id, IdTipoStatusPedido = 4600, IdJsonRetorno = json.Id, GUID = Guid.NewGuid().ToString(), CheckIn = DateTime.Now, CheckOut = DateTime.Now });
            foreach (var i in itens)
                Cadastro.Salvar(new PedidoItem { IdPedido = pedido.Id, IdProduto = i.produto.Id, Quantidade = i.quantidade, Valor = i.valor, ValorComDesconto = i.valor });
            return pedido;
        }

        /// <summary>The stores of the seller's portfolio.</summary>
        public void Carteira(Usuario vendedor, params Cliente[] lojas)
        {
            foreach (var loja in lojas)
                Cadastro.Salvar(new UsuarioCliente { IdUsuario = vendedor.Id, IdCliente = loja.Id });
        }
    }
}
