/*
 * Records a user's like on a news item at most once. Processo asks GuidRepositorio whether this
 * user has already liked the news. If so, it sets GUIDExistente and reports success without
 * writing anything. Otherwise it inserts the like through NoticiaLikeBusiness inside a
 * transaction, which is rolled back when the insert reports failure.
 */
using QualeMex.Global;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;

namespace MibeTec.Global
{
    public class ProcessoNoticiaLike : ProcessoGame
    {
        public int IdNoticiaLike { get; set; }
        NoticiaLikeDTO NoticiaLike { get; set; }
        /// <summary>
        /// No indicator or fixed reference date applies here: IdIndicador reads 0 and
        /// DataReferencia the current time, and assignments to either are ignored.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoNoticiaLike(NoticiaLikeDTO noticiaLike)
        {
            NoticiaLike = noticiaLike;
        }

        public override void ValidarProcesso(Retorno retorno) { }

        public override void Processo(Retorno retorno)
        {
            using (var context = new SydeRo.Context())
            {
                // The duplicate check runs through its own repository object rather than the
                // context opened above, and it runs before the transaction begins.
                if (new BelreVik.Global.GuidRepositorio().ExisteNoticiaLike(NoticiaLike.IdNoticia, NoticiaLike.IdUsuario))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    return;
                }

                using (var transacao = context.Database.BeginTransaction())
                {
                    InsertNoticiaLike(context, NoticiaLike, retorno);
                    if (!retorno.Sucesso) { transacao.Rollback(); return; }
                    transacao.Commit();
                }
            }
        }

        private void InsertNoticiaLike(SydeRo.Context context, NoticiaLikeDTO noticiaLike, Retorno retorno)
        {
            var retornoNoticiaLike = new NoticiaLikeBusiness().InsertNoticiaLike(context, noticiaLike);

            if (!retornoNoticiaLike.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoNoticiaLike.Mensagem;
                return;
            }
        }
    }
}
