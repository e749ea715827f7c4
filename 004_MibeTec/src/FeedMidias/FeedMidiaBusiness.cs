/*
 * Reads, inserts and toggles feed media records, with each call returning a Retorno that holds
 * either data or a failure message. Reads and toggles log exceptions through ErroBusiness.
 * InsertUpdateFeedMidia works on a Context supplied by the caller, so a surrounding transaction,
 * as in ProcessoFeed, can roll its rows back together with the feed.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Feed;
using WellaNix.Feed;
using ZenraVel.Retornos;
using BelreVik.Feeds;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;

namespace MibeTec.FeedMidias
{
    public class FeedMidiaBusiness : BaseBusiness<FeedMidiaAppDTO>
    {
        private readonly FeedMidiaRepositorio _feedMidiaRepositorio;

        public FeedMidiaBusiness()
        {
            _feedMidiaRepositorio = new FeedMidiaRepositorio();
        }

        public Retorno<List<FeedMidiaDTO>> SelectFeedMidiaPorIdFeed(int IdFeed, int IdUsuario)
        {
            var retorno = new Retorno<List<FeedMidiaDTO>>();

            try
            {
                // Only IdFeed filters the query; IdUsuario is used just to tag a logged error.
                retorno.Data = _feedMidiaRepositorio.SelectFeedMidiaPorIdFeed(IdFeed);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a feed!";
            }

            return retorno;
        }

        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();

            try
            {
                // On success only the message is set; Sucesso stays as the new Retorno had it.
                _feedMidiaRepositorio.AtivarDesativar(Id);

                retorno.Mensagem = "O status do arquivo foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do arquivo!";
            }

            return retorno;
        }

        public Retorno InsertUpdateFeedMidia(Context contexto, FeedMidiaDTO FeedMidia)
        {
            var retorno = new Retorno();

            try
            {
                // Every call builds a fresh entity through InsertEntidade, so this always adds a
                // row and never updates an existing one.
                var feedId = _feedMidiaRepositorio.Save(contexto, InsertEntidade(FeedMidia));

                retorno.Data = feedId.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Feed incluído com sucesso!";
            }
            catch (Exception ex)
            {
                // The exception is not logged here; the caller sees only the message and Sucesso
                // false, which ProcessoFeed uses to roll back.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o feed!";
            }

            return retorno;
        }

        private FeedMidia InsertEntidade(FeedMidiaDTO feedMidia)
        {
            // Rows start active, with DataInclusao at the local current time; Convert.ToDateTime
            // on a DateTime returns it unchanged.
            var feedMidiaEntidade = new FeedMidia
            {
                IdFeed = feedMidia.IdFeed,
                IdUsuario = feedMidia.IdUsuario,
                Guid = feedMidia.Guid,
                Arquivo = feedMidia.Arquivo,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return feedMidiaEntidade;
        }
    }
}
