/*
 * Runs the creation or edit of a feed and its media as one database transaction, reporting the
 * result through the caller's Retorno. Processo opens a Context and transaction, cleans the client
 * ids and saves the feed through FeedBusiness. It stores the resulting Id in IdFeed and only then
 * saves each media item with that Id, rolling back at the first failure.
 */
using MibeTec.FeedMidias;
using MibeTec.Global;
using SydeRo;
using QualeMex.Feed;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
using System.Linq;

namespace MibeTec.Feeds
{
    public class ProcessoFeed : ProcessoGame
    {
        public int IdFeed { get; set; }

        public FeedDTO Feed { get; set; }

        /// <summary>
        /// Fixed at zero; assignments are discarded.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }

        /// <summary>
        /// Every read returns the current time; assignments are discarded.
        /// </summary>
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        public ProcessoFeed(FeedDTO feed)
        {
            Feed = feed;
        }
        public override void ValidarProcesso(Retorno retorno)
        {

        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                using (var trans = context.Database.BeginTransaction())
                {
                    // Dropping zero ids here keeps InsertFeedCliente from writing a link to client
                    // 0 for a new feed.
                    Feed.IdCliente = Feed.IdCliente.Where(w => w != 0).ToArray();

                    InsertFeed(context, retorno);

                    // The caller's retorno is only set to false on failure, so its incoming
                    // Sucesso value also decides whether the work goes on.
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    InsertFeedMidia(context, retorno);
                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return;
                    }

                    trans.Commit();
                }
            }
        }

        private void InsertFeed(Context context, Retorno retorno)
        {
            var retornoFeed = new FeedBusiness().InsertUpdateFeed(context, Feed);

            if (!retornoFeed.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoFeed.Mensagem;
                return;
            }

            IdFeed = retornoFeed.Data;
        }

        private void InsertFeedMidia(Context context, Retorno retorno)
        {
            foreach (var feedMidia in Feed.ListaFeedMidia)
            {
                feedMidia.IdFeed = IdFeed; 
                var retornoFeedMidia = new FeedMidiaBusiness().InsertUpdateFeedMidia(context, feedMidia);

                if (!retornoFeedMidia.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoFeedMidia.Mensagem;
                    return;
                }
            }
        }
    }
}
