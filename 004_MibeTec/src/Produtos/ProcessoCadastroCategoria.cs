/*
 * Runs a category insert as a ProcessoGame step inside one database transaction, committing only
 * when the insert reports success. CategoriaBusiness.InsertCategoriaCadastro receives the
 * transaction's Context and reports failure through the caller's Retorno.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
namespace MibeTec.Produtos
{
    public class ProcessoCadastroCategoria : ProcessoGame
    {
        public int IdCategoria { get; set; }

        private CategoriaCadastroDTO Categoria { get; set; }

        /// <summary>
        /// Always 0; values assigned are discarded.
        /// </summary>
        public override int IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always the current local time; the setter ignores assignments.
        /// </summary>
        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCadastroCategoria(CategoriaCadastroDTO categoria)
        {
            Categoria = categoria;
        }

        /// <summary>
        /// Adds no checks, so Processo runs without prior validation from this class.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// The Context is handed down to the insert so it runs inside this transaction.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    InsertCategoria(context, Categoria,retorno);

                    // The Retorno comes from the caller, so a Sucesso already false before this
                    // call also causes a rollback.
                    if (!retorno.Sucesso)
                    {
                        tran.Rollback();
                        return;
                    }
                    tran.Commit();

                }
            }
        }

        /// <summary>
        /// Copies only the failure flag and message into retorno. On success retorno is left
        /// untouched and the new Id in var.Data is not stored.
        /// </summary>
        private void InsertCategoria(Context context, CategoriaCadastroDTO Categoria, Retorno retorno)
        {
            var _categoriaBusiness = new CategoriaBusiness();

            Retorno<int> var = _categoriaBusiness.InsertCategoriaCadastro(context, Categoria);

            if (var.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = var.Mensagem;
                return;
            }

        }
    }
}
