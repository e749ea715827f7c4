/*
 * Runs the creation or update of a methodology as a ProcessoGame step inside its own database
 * transaction, keeping the saved id in IdMetodologia when it succeeds.
 */
using MibeTec.Global;
using QualeMex.Sports;
using ZenraVel.Retornos;
using System;
using SydeRo;

namespace MibeTec.Sports
{
    public class ProcessoMetodologia : ProcessoGame
    {
        public int IdMetodologia { get; set; }

        public MetodologiaDTO Metodologia { get; set; }

        /// <summary>
        /// Always 0; any assigned value is discarded.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }

        /// <summary>
        /// Reads the current time on every access; setting it has no effect.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoMetodologia(MetodologiaDTO metodologia)
        {
            Metodologia = metodologia;
        }

        /// <summary>
        /// No checks are made here before Processo runs.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    InsertMetodologia(context, retorno);
                    // InsertMetodologia reports failure through retorno, so the transaction is
                    // rolled back and the message already copied there reaches the caller.
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    trans.Commit();
                }
            }
        }

        private void InsertMetodologia(Context context, Retorno retorno)
        {
            Retorno<int> retornoMetodologia = new MetodologiaBusiness().InsertUpdateMetodologia(context, this.Metodologia);
            if (!retornoMetodologia.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoMetodologia.Mensagem;
                return;
            }

            // Data is only assigned on the insert branch of InsertUpdateMetodologia; after an
            // update this takes whatever Data that Retorno already held.
            this.IdMetodologia = retornoMetodologia.Data;
        }
    }
}
