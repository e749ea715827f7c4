/*
 * Records a user's view of a news item at most once, in the same way as the like process. Processo
 * first asks GuidRepositorio whether a view already exists for this news and user. A duplicate
 * sets GUIDExistente and returns success with nothing written. A new view is inserted by
 * NoticiaVisualizacaoBusiness in a transaction that is committed only when that insert succeeds.
 */
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;

namespace MibeTec.Global
{
    public class ProcessoNoticiaVisualizacao : ProcessoGame
    {
        public int IdNoticiaVisualizacao { get; set; }
        NoticiaVisualizacaoDTO NoticiaVisualizacao { get; set; }
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoNoticiaVisualizacao(NoticiaVisualizacaoDTO noticiaVisualizacao)
        {
            NoticiaVisualizacao = noticiaVisualizacao;
        }

        /// <summary>
        /// Validation is empty, so the DTO is not checked before Processo runs.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno) { }

        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                if (new BelreVik.Global.GuidRepositorio().ExisteNoticiaVisualizacao(NoticiaVisualizacao.IdNoticia, NoticiaVisualizacao.IdUsuario))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    return;
                }

                using (var transacao = context.Database.BeginTransaction())
                {
                    InsertNoticiaVisualizacao(context, NoticiaVisualizacao, retorno);
                    if (!retorno.Sucesso) { transacao.Rollback(); return; }
                    transacao.Commit();
                }
            }
        }

        private void InsertNoticiaVisualizacao(SydeRo.Context context, NoticiaVisualizacaoDTO noticiaVisualizacao, Retorno retorno)
        {
            var retornoNoticiaVisualizacao = new NoticiaVisualizacaoBusiness().InsertNoticiaVisualizacao(context, noticiaVisualizacao);

            if (!retornoNoticiaVisualizacao.Sucesso)
            {
                // The failure message from the business layer is copied into the caller's Retorno,
                // which Processo reads to decide whether to roll back.
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticiaVisualizacao.Mensagem;
                return;
            }
        }
    }
}
