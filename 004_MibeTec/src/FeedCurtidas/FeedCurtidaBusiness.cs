/*
 * Treats a like as a toggle per feed and person: the first call for a given IdFeed, IdAluno and
 * IdResponsavel inserts an active row, and each later call flips that row's Ativo flag.
 * InsertFeedCurtida looks the row up on a Context it owns, and InsertEntidade builds new rows.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Feed;
using WellaNix.Feed;
using ZenraVel.Retornos;
using BelreVik.Feeds;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;

namespace MibeTec.FeedCurtidas
{
    public class FeedCurtidaBusiness : BaseBusiness<FeedCurtidaDTO>
    {
        private readonly FeedCurtidaRepositorio _feedCurtidaRepositorio;
          
        public FeedCurtidaBusiness()
        {
            _feedCurtidaRepositorio = new FeedCurtidaRepositorio();
        }

        public Retorno<int> InsertFeedCurtida(FeedCurtidaDTO feedCurtida)
        {
            var retorno = new Retorno<int>();
            using (Context context = new Context())
            {

                try
                {
                    // Matches on both IdAluno and IdResponsavel, so only this person's own row
                    // is the one toggled.
                    FeedCurtida curtidaTeste = context.FeedCurtida.FirstOrDefault(f=> f.IdFeed == feedCurtida.IdFeed && f.IdAluno == feedCurtida.IdAluno && f.IdResponsavel == feedCurtida.IdResponsavel);


                    if (curtidaTeste != null)
                    {
                        // Example: the first call inserts Ativo true, the second sets it false and
                        // the third sets it back to true. On this path only Sucesso is set, not
                        // Data.
                        curtidaTeste.Ativo = !curtidaTeste.Ativo;
                        curtidaTeste.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();
                        retorno.Sucesso = true;
                    }
                    else
                    {
                        // The new row is saved through the repository overload that takes no
                        // context, so it does not go through the local context opened above.
                        FeedCurtida feedCurtidaEntidade = _feedCurtidaRepositorio.Save(InsertEntidade(feedCurtida));
                        retorno.Data = (feedCurtidaEntidade.Id);
                        retorno.Sucesso = true;
                    }


                }
                catch (Exception ex)
                {

                    // Any failure, whether in the lookup, the toggle or the insert, produces the
                    // same message.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao curtir";

                }
            }
            return retorno;
        }


        private FeedCurtida InsertEntidade(FeedCurtidaDTO feedCurtida)
        {
            var feedCurtidaEntidade = new FeedCurtida
            {
                IdFeed = feedCurtida.IdFeed,
                IdAluno = feedCurtida.IdAluno,
                IdResponsavel = feedCurtida.IdResponsavel,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return feedCurtidaEntidade;
        }

    }
}
