/*
 * Registers a product as a ProcessoGame step: Processo opens one Context and transaction, inserts
 * through ProdutoBusiness on that same Context, then commits or rolls back by retorno.Sucesso and
 * leaves the new Id in IdProduto.
 */
using MibeTec.Global;
using QualeMex.Global;
using ZenraVel.Retornos;
using SydeRo;
using System;
using System.Data.Entity;

namespace MibeTec.Produtos
{
    public class ProcessoCadastroProduto : ProcessoGame
    {
        public int IdProduto { get; set; }

        private ProdutoCadastroDTO Produtos { get; set; }

        /// <summary>
        /// Both values are fixed: the indicator is always 0 and the reference date is the current
        /// time, and assignments are discarded.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoCadastroProduto(ProdutoCadastroDTO Produto)
        {
            Produtos = Produto;
        }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var transacao = context.Database.BeginTransaction())
                {
                    InsertProduto(context, Produtos, retorno);
                    // InsertProdutoCadastro catches its own exceptions, so failures reach this
                    // point only as Sucesso false.
                    if (!retorno.Sucesso)
                    {
                        transacao.Rollback();
                    }
                    else
                    {
                        transacao.Commit();
                    }
                }
            }
        }

        private void InsertProduto(Context context, ProdutoCadastroDTO Produto, Retorno retorno)
        {
            var ProdutoRetorno = new ProdutoBusiness().InsertProdutoCadastro(context, Produto);
            if (!ProdutoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ProdutoRetorno.Mensagem;
                return;
            }

            // Set only on success, so read it after Processo returns.
            IdProduto = ProdutoRetorno.Data;
        }
    }
}
