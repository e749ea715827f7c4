/*
 * Shared helpers for the sports web-service tests. They build a SOAP client, read a row back fresh
 * from the database, and seed a school, a product with its own category, or a whole sale straight
 * into the database. Id unwraps the service's Retorno envelope.
 */
using System;
using BririRex.Web.Sports;
using Enterprise.Tests.Global;
using Enterprise.Tests.Dados;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Pedidos;
using WellaNix.Sports;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebSports
{
    /// <summary>What the ServiceWebSports job tests share: the SOAP client and a fresh read of a row.</summary>
    static class Web
    {
        public static IServiceWebSports Servico()
        {
            // A new channel on each call, pointed at the ServiceWebSports.svc endpoint.
            return Soap.Canal<IServiceWebSports>("ServiceWebSports.svc");
        }

        /// <summary>
        /// Each call opens and disposes its own context, so the row is read from the database and
        /// not from an entity already tracked. Find returns null when no row has that key.
        /// </summary>
        public static T Ler<T>(int id) where T : BaseEntidade
        {
            using (var contexto = new SydeRo.Context())
                return contexto.Set<T>().Find(id);
        }

        public static Cliente Escola(Empresa empresa)
        {
            return Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Escola "), IdEmpresa = empresa.Id });
        }

        /// <summary>
        /// Every product gets a category of its own. A plan product lasts 12 months and any other
        /// product 0.
        /// </summary>
        public static ProdutoSports Produto(Empresa empresa, string nome, decimal valor, bool plano = false)
        {
            var categoria = Cadastro.Salvar(new CategoriaProdutoSports { Nome = Cadastro.Unico("Categoria "), IdEmpresa = empresa.Id });
            return Cadastro.Salvar(new ProdutoSports { Nome = nome, Valor = valor, Plano = plano, MesesDuracaoPlano = plano ? 12 : 0, IdCategoriaProdutoSports = categoria.Id, IdEmpresa = empresa.Id });
        }

        /// <summary>A sale of one unit of the product to the student, on a payment condition of its own (a plan in so many instalments).</summary>
        public static VendaSports Venda(Aluno aluno, Cliente escola, ProdutoSports produto, EnumTipoStatusPagamento status, int? parcelas = null)
        {
            // The sale gets its own payment form and condition, so several sales in one test share
            // no payment rows.
            var forma = Cadastro.Salvar(new FormaPagamento { Descricao = "Boleto", Codigo = "B", IdEmpresa = aluno.IdEmpresa });
            var condicao = Cadastro.Salvar(new CondicaoPagamento { Codigo = "30", IdFormaPagamento = forma.Id, IdTipoPagamento = (int)EnumFormaPagamento.Boleto, IdEmpresa = aluno.IdEmpresa });
            // The total and final value both equal the product price. The due date is fixed and
            // the status is the one asked for.
            var venda = Cadastro.Salvar(new VendaSports { IdAluno = aluno.Id, IdCliente = escola.Id, IdEmpresa = aluno.IdEmpresa, IdCondicaoPagamento = condicao.Id, ValorTotal = produto.Valor, ValorFinal = produto.Valor, DataVencimento = new DateTime(2026, 3, 10), IdStatusPagamento = (int)status, QtdeParcelas = parcelas });
            // A single line of one unit, marked as a plan line exactly when the product is a plan.
            Cadastro.Salvar(new VendaProdutoSports { IdVendaSports = venda.Id, IdProdutoSports = produto.Id, ValorUnitario = produto.Valor, Quantidade = 1, ValorTotal = produto.Valor, Plano = produto.Plano });
            return venda;
        }

        /// <summary>
        /// Fails the test with the service's own message unless the call succeeded, then converts
        /// Data to int. A null Data would convert to 0.
        /// </summary>
        public static int Id(global::ZenraVel.Retornos.Retorno retorno)
        {
            Xunit.Assert.True(retorno.Sucesso, retorno.Mensagem);
            return Convert.ToInt32(retorno.Data);
        }
    }
}
