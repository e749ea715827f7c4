/*
 * Inserts a family as a ProcessoGame step within a single transaction.
 * FamiliaBusiness.InsertFamiliaCadastro shares the transaction's Context, and its outcome in the
 * Retorno decides whether the transaction commits or rolls back.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
namespace MibeTec.Produtos
{
    public class ProcessoCadastroFamilia : ProcessoGame
    {
        public int IdFamilia { get; set; }

        private FamiliaCadastroDTO Familia { get; set; }

        /// <summary>
        /// Fixed at 0; the empty setter drops any assigned value.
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
        /// Returns the current local time on every read and ignores writes.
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

        public ProcessoCadastroFamilia(FamiliaCadastroDTO familia)
        {
            Familia = familia;
        }

        /// <summary>
        /// Empty, so no validation failure is ever recorded here.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Opens the Context and transaction that the insert must share, so one commit or rollback
        /// covers the saved row.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var tran = context.Database.BeginTransaction())
                {
                    InsertFamilia(context, Familia,retorno);

                    // The check reads the shared retorno, so a failure recorded there earlier also
                    // rolls back a successful insert.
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
        /// Only propagates a failure; a successful insert leaves retorno as it was and drops the
        /// returned Id.
        /// </summary>
        private void InsertFamilia(Context context, FamiliaCadastroDTO Familia, Retorno retorno)
        {
            var _familiaBusiness = new FamiliaBusiness();

            Retorno<int> var = _familiaBusiness.InsertFamiliaCadastro(context, Familia);

            if (var.Sucesso == false)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = var.Mensagem;
                return;
            }

        }
    }
}
