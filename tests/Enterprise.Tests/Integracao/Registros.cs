/*
 * Builds the database rows the integration tests need, each saved through Cadastro.Salvar so it
 * has its id before the next row refers to it. DeId supplies a row at a fixed id that a service
 * call names. Condicao, Venda, Produto and Pedido chain the parent rows each entity hangs on, and
 * they create new parents on every call instead of reusing any.
 */
using System;
using System.Linq;
using Enterprise.Tests.Dados;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using WellaNix.Sports;
using WellaNix.Usuarios;

namespace Enterprise.Tests.Integracao
{
    /// <summary>Rows the integration jobs read: sales, orders and what they hang on.</summary>
    public static class Registros
    {
        /// <summary>The row of a fixed id that a job names (rows are made up to it).</summary>
        public static T DeId<T>(int id, Func<T> novo) where T : WellaNix.Base.BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
            {
                // Any runs a fresh query on each pass, so rows saved by novo are seen; e.g. with
                // the highest id at 63 and id 66, novo runs until a row reaches 66, three times if
                // ids come one after another.
                while (!contexto.Set<T>().Any(e => e.Id >= id))
                    novo();
                // Single throws unless a row of exactly this id exists when the loop stops.
                return contexto.Set<T>().Single(e => e.Id == id);
            }
        }

        public static Empresa EmpresaDeId(int id)
        {
            return DeId(id, Cadastro.Empresa);
        }

        public static CondicaoPagamento Condicao(Empresa empresa)
        {
            // Each call saves a new payment form and a new condition; the condition's code is a
            // random number from 100 to 998.
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "BOL", IdEmpresa = empresa.Id });
            return Cadastro.Salvar(new CondicaoPagamento { Codigo = new Random().Next(100, 999).ToString(), IdFormaPagamento = forma.Id, IdTipoPagamento = 4502, IdEmpresa = empresa.Id });
        }

        public static VendaSports Venda(Empresa empresa, decimal valor, DateTime vencimento, int status = 100002)
        {
            // A sale hangs on a new client named as a school and on its own payment condition,
            // with total and final value both set to valor.
            var escola = Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
            return Cadastro.Salvar(new VendaSports
            {
                IdCliente = escola.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = Condicao(empresa).Id,
                ValorTotal = valor, ValorFinal = valor, DataVencimento = vencimento, IdStatusPagamento = status,
            });
        }

        public static Produto Produto(Empresa empresa, string codigo)
        {
            // A product needs a brand and a subcategory, and a subcategory needs a category, so
            // the chain is saved from the top down.
            var marca = Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Marca "), Descricao = "Marca", IdEmpresa = empresa.Id });
            var categoria = Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "Categoria", IdEmpresa = empresa.Id });
            var sub = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = categoria.Id });
            return Cadastro.Salvar(new Produto { Nome = Cadastro.Unico("Produto "), Codigo = codigo, IdEmpresa = empresa.Id, IdMarca = marca.Id, IdSubCategoria = sub.Id, IdTipoProduto = 4502 });
        }

        /// <summary>An order waiting to be integrated, with one item per product (quantity 2, price 10, 1 off).</summary>
        public static Pedido Pedido(Usuario usuario, Cliente cliente, int? idFilial, params Produto[] produtos)
        {
            // The order's company is the seller's; Value throws when the user has no IdEmpresa.
            var empresa = new Empresa { Id = usuario.IdEmpresa.Value };
            // The order refers to a saved JsonRetorno row that holds an empty JSON object.
            var json = Cadastro.Salvar(new WellaNix.Avaliacoes.JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1216 });
            var pedido = Cadastro.Salvar(new Pedido
            {
                IdUsuario = usuario.Id, IdCliente = cliente.Id, IdEmpresa = empresa.Id, IdCondicaoPagamento = Condicao(empresa).Id,
                IdTipoStatusPedido = 4600, IdTipoStatusIntegracao = 5200, IdJsonRetorno = json.Id, NumeroPedido = Cadastro.Unico("PED"),
                GUID = Guid.NewGuid().ToString(), Observacao = "Entregar pela manhã", IdFilial = idFilial,
                CheckIn = DateTime.Now, CheckOut = DateTime.Now,
            });
            // With no products the order is saved without items.
            foreach (var produto in produtos)
                Cadastro.Salvar(new PedidoItem { IdPedido = pedido.Id, IdProduto = produto.Id, Quantidade = 2, Valor = 10m, ValorComDesconto = 9m });
            return pedido;
        }
    }
}
