/*
 * Saves feed comments and switches their active flag, wrapping each outcome in a Retorno.
 * InsertFeedComentario opens and disposes its own Context, so the insert is not part of any
 * caller's transaction, and uses InsertEntidade to map the DTO. AtivarDesativar hands the Id
 * straight to the repository and logs failures through ErroBusiness.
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

namespace MibeTec.FeedComentarios
{
    public class FeedComentarioBusiness : BaseBusiness<FeedComentarioDTO>
    {
        private readonly FeedComentarioRepositorio _feedComentarioRepositorio;
          
        public FeedComentarioBusiness()
        {
            _feedComentarioRepositorio = new FeedComentarioRepositorio();
        }

        public Retorno<int> InsertFeedComentario(FeedComentarioDTO feedComentario)
        {
            var retorno = new Retorno<int>();
            // The context lives only for this call; the repository saves through it before it is
            // disposed.
            using (Context context = new Context())
            {

                try
                {

                    FeedComentario feedComentarioEntidade = _feedComentarioRepositorio.Save(context, InsertEntidade(feedComentario));


                    if (feedComentarioEntidade != null)
                    {
                        retorno.Data = (feedComentarioEntidade.Id);

                    }
                    else
                    {

                        // Reached when Save returns null instead of throwing; the caller gets the
                        // same message as for an exception.
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao salvar o comentário";
                    }

                }
                catch (Exception ex)
                {

                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o comentário";

                }
            }
            return retorno;
        }


        private FeedComentario InsertEntidade(FeedComentarioDTO feedComentario)
        {
            // New comments always start active, stamped with the local current time.
            var feedComentarioEntidade = new FeedComentario
            {
                IdFeed = feedComentario.IdFeed,
                IdAluno = feedComentario.IdAluno,
                IdResponsavel = feedComentario.IdResponsavel,
                Comentario = feedComentario.Comentario,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return feedComentarioEntidade;
        }

        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();

            try
            {
                // Whether this flips or only sets the flag is up to the repository; this method
                // only reports the outcome.
                _feedComentarioRepositorio.AtivarDesativar(Id);

                retorno.Mensagem = "O status do arquivo foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                // No user is known here, so the error is logged with a null user id; on success
                // Sucesso is left as the Retorno had it.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do arquivo!";
            }

            return retorno;
        }

    }
}
