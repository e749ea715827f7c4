/*
 * Executes a subcategory insert as a ProcessoGame step in one transaction.
 * SubCategoriaBusiness.InsertSubCategoriaCadastro receives the transaction's Context, and the
 * Retorno it produces decides between commit and rollback, with failures surfaced through the
 * caller's Retorno.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
namespace MibeTec.Produtos
{
    public class ProcessoCadastroSubCategoria : ProcessoGame
    {
        public int IdSubCategoria { get; set; }

        private SubCategoriaCadastroDTO SubCategoria { get; set; }

        /// <summary>
        /// Always returns 0, and any value assigned is lost.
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
        /// Always the moment of reading in local time; the setter discards input.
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

        public ProcessoCadastroSubCategoria(SubCategoriaCadastroDTO subCategoria)
        {
            SubCategoria = subCategoria;
        }

        /// <summary>
        /// No validation is performed, so any SubCategoriaCadastroDTO given to the constructor goes
        /// straight to Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Both the Context and the transaction live only for this call; the insert receives the
        /// same Context so its save is covered by the commit or rollback below.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    InsertSubCategoria(context, SubCategoria,retorno);

                    // Uses the shared retorno, so a failure already present in it when Processo
                    // starts also forces a rollback.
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
        /// Writes to retorno only on failure, copying the inner message. The new subcategory Id is
        /// not passed back.
        /// </summary>
        private void InsertSubCategoria(Context context, SubCategoriaCadastroDTO SubCategoria, Retorno retorno)
        {
            var _subCategoriaBusiness = new SubCategoriaBusiness();

            Retorno<int> var = _subCategoriaBusiness.InsertSubCategoriaCadastro(context, SubCategoria);

            if (var.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = var.Mensagem;
                return;
            }

        }
    }
}
