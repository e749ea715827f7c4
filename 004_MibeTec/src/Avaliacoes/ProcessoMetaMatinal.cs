/*
 * Applies a morning goal (meta matinal) and its per-user entries in one transaction. Despite their
 * Insert names, both helpers call the business layer's Update methods. The goal is updated first,
 * then each user entry, and any failure rolls both back. There is no GUID duplicate check, so
 * repeating the call applies the updates again.
 */
using MibeTec.Global;
using QualeMex.Metas;
using SydeRo;
using WellaNix.Base;
using WellaNix.Metas;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;

namespace MibeTec.Avaliacoes
{
    public class ProcessoMetaMatinal : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }

        private MetaMatinalDTO MetaMatinal { get; set; }

        public override int IdIndicador { get { return 0; } set { } }

        public override DateTime DataReferencia { get { return DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {

        }

        /// <summary>
        /// Only stores the DTO; no executor or other inherited field is set here.
        /// </summary>
        public ProcessoMetaMatinal(MetaMatinalDTO metaMatinal)
        {
            MetaMatinal = metaMatinal;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (DbContextTransaction transaction = context.Database.BeginTransaction())
                {
                    InsertMetaMatinal(context, MetaMatinal, retorno);

                    // Stops before the user entries when the goal update fails, so they are never
                    // applied without it.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    InsertMetaMatinalUsuario(context, MetaMatinal, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        private void InsertMetaMatinal(Context context, MetaMatinalDTO metaMatinal, Retorno retorno)
        {
            // The key returned in Data is not read; only success or failure matters here.
            Retorno<int> retornoMetaMatinal = new Metas.MetaMatinalBusiness().UpdateMetaMatinal(context, metaMatinal);

            if (!retornoMetaMatinal.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoMetaMatinal.Mensagem;
                return;
            }
        }

        private void InsertMetaMatinalUsuario(Context context, MetaMatinalDTO metaMatinal, Retorno retorno)
        {
            // Updates stop at the first failing user entry; the entries already updated are undone
            // by the rollback in Processo.
            foreach (MetaMatinalUsuarioDTO metaMatinalUsuario in metaMatinal.ListaMetaMatinalUsuario)
            {
                Retorno<int> retornoMetaMatinalUsuario = new Metas.MetaMatinalUsuarioBusiness().UpdateMetaMatinalUsuario(context, metaMatinalUsuario);

                if (!retornoMetaMatinalUsuario.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoMetaMatinalUsuario.Mensagem;
                    return;
                }
            }
        }
    }
}
