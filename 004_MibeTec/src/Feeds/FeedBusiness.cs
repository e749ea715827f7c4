/*
 * Handles feed posts and their links to clients: listing and reading feeds, toggling feeds and
 * links, and inserting or editing a feed together with its FeedCliente rows. InsertUpdateFeed is
 * the core path. A positive Id edits the existing row, adds links for clients not yet actively
 * linked and then deactivates active links the request left out. A zero Id inserts the feed and
 * one link per client. Link writes go through the caller's Context, while the lookups in
 * SelectFeedPorId and the Verifica methods open Contexts of their own.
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
using System.Linq;

namespace MibeTec.Feeds
{
    public class FeedBusiness : BaseBusiness<FeedAppDTO>
    {
        /// <summary>
        /// Saves and toggles FeedCliente rows, each holding an IdFeed and an IdCliente.
        /// </summary>
        private readonly FeedRepositorio _feedRepositorio;
        private readonly FeedClienteRepositorio _feedClienteRepositorio;

        public FeedBusiness()
        {
            _feedRepositorio = new FeedRepositorio();
            _feedClienteRepositorio = new FeedClienteRepositorio();
        }

        public Retorno<List<FeedAppDTO>> SelectFeedApp(int IdAluno, int IdUsuarioLogado, int ProximoRegistro, string caminhoImagemApp, string caminhoArquivoFeed)
        {
            var retorno = new Retorno<List<FeedAppDTO>>();

            try
            {
                // ProximoRegistro and both paths are passed through unchanged to the repository;
                // exceptions here are not logged, unlike in SelectFeedPorId and SelectFeed.
                retorno.Data = _feedRepositorio.SelectFeedApp(IdAluno, IdUsuarioLogado, ProximoRegistro, caminhoImagemApp, caminhoArquivoFeed);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de feed";
            }

            return retorno;
        }

        public Retorno<List<FeedComentarioAppDTO>> SelectFeedComentarioApp(int IdFeed, int IdUsuarioLogado, int ProximoRegistro, string caminhoImagemApp)
        {
            var retorno = new Retorno<List<FeedComentarioAppDTO>>();

            try
            {
                retorno.Data = _feedRepositorio.SelectFeedComentarioApp(IdFeed, IdUsuarioLogado, ProximoRegistro, caminhoImagemApp);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar a lista de comentários";
            }

            return retorno;
        }

        public Retorno<FeedDTO> SelectFeedPorId(int Id, int IdUsuario, string CaminhoArquivosFeed, string CaminhoImagemPerfil)
        {
            var retorno = new Retorno<FeedDTO>();

            try
            {
                retorno.Data = _feedRepositorio.SelectFeedPorId(Id, CaminhoArquivosFeed, CaminhoImagemPerfil);

                // The client list is only filled in for a feed with a positive Id; with no active
                // links, IdCliente keeps whatever the repository put there.
                if (retorno.Data.Id > 0)
                {
                    var context = new Context();

                    // Only active links count, so a client whose link was deactivated during an
                    // edit does not come back here.
                    List<int> listaCliente = context.FeedClientes.Where(w => w.IdFeed == retorno.Data.Id && w.Ativo == true).Select(s => s.IdCliente).ToList();

                    if (listaCliente.Count > 0)
                    {
                        retorno.Data.IdCliente = listaCliente.ToArray();
                    }
                }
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
                _feedRepositorio.AtivarDesativar(Id);

                retorno.Mensagem = "O status do feed foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do feed!";
            }

            return retorno;
        }

        public Retorno<List<FeedDTO>> SelectFeed(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            var retorno = new Retorno<List<FeedDTO>>();

            try
            {
                // IdUsuario only tags a logged error; filtering is by company, search text and
                // client ids.
                retorno.Data = _feedRepositorio.SelectFeed(IdEmpresa, CampoBusca, IdCliente);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de feed!";
            }

            return retorno;
        }

        public Retorno<int> InsertUpdateFeed(Context contexto, FeedDTO Feed)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Loaded before the Id check; on the insert path, with Id 0, this lookup's result
                // is not used.
                Feed feed = contexto.Feed.FirstOrDefault(f => f.Id == Feed.Id);

                if (Feed.Id > 0)
                {
                    feed.Id = Feed.Id;
                    feed.Descricao = Feed.Descricao;
                    feed.Titulo = Feed.Titulo;
                    feed.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    contexto.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Data = Feed.Id;
                    retorno.Mensagem = "Feed alterado com sucesso!";

                    // Example: active links exist for clients 3 and 5, and the request sends 5, 9
                    // and 0. Client 0 is skipped and 5 already has an active link, so only 9 gets
                    // a new row. VerificaStatusFeedCliente then finds 3 missing from the request
                    // and deactivates its link.
                    var idClientes = Feed.IdCliente.ToList();
                    foreach (var item in idClientes)
                    {
                        if (item != 0)
                        {
                            // The Retorno of InsertFeedClienteUnico is not inspected, so a failed
                            // link insert leaves this method reporting success.
                            if (VerificaUpdateFeedCliente(item,Feed.Id))
                            {
                                InsertFeedClienteUnico(contexto, item, Feed.Id);
                            }
                        }
                    }
                    // Runs after the inserts and compares the full incoming array, zeros included,
                    // against the active links. Except ignores ids that have no active link, so
                    // zeros do no harm here.
                    VerificaStatusFeedCliente(Feed.Id, Feed.IdCliente);
                }
                else
                {
                    var feedId = _feedRepositorio.Save(contexto, InsertEntidade(Feed));

                    retorno.Data = feedId.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Feed incluído com sucesso!";

                    // Links are only written once the feed has a positive Id, so each FeedCliente
                    // row points at a saved feed.
                    if (feedId.Id > 0)
                    {
                        // Its result is not checked; the feed's own success stands even if a link
                        // insert fails.
                        InsertFeedCliente(contexto, Feed, feedId.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o feed!";
            }

            return retorno;
        }

        private Feed InsertEntidade(FeedDTO feed)
        {
            var feedEntidade = new Feed
            {
                Descricao = feed.Descricao,
                IdUsuario = feed.IdUsuario,
                IdEmpresa = feed.IdEmpresa,
                Titulo = feed.Titulo,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return feedEntidade;
        }

        public Retorno<int> InsertFeedCliente(Context contexto, FeedDTO Feed, int idFeed)
        {
            var retorno = new Retorno<int>();

            try
            {
                // Each id in the array gets its own row, duplicates included. Zeros are not
                // filtered here; ProcessoFeed removes them beforehand.
                var clientes = Feed.IdCliente.ToList();

                foreach (var cliente in clientes)
                {
                    var cursoId = _feedClienteRepositorio.Save(contexto, InsertEntidadeFeedCliente(cliente, idFeed));

                    // Data ends up holding the Id of the last link saved; with an empty array
                    // nothing is saved and retorno stays as constructed.
                    retorno.Data = cursoId.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Feed incluído com sucesso!";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o feed!";
            }

            return retorno;
        }

        public Retorno<int> InsertFeedClienteUnico(Context contexto, int idCliente, int idFeed)
        {
            var retorno = new Retorno<int>();

            try
            {
                var cursoId = _feedClienteRepositorio.Save(contexto, InsertEntidadeFeedCliente(idCliente, idFeed));

                retorno.Data = cursoId.Id;
                retorno.Sucesso = true;
                retorno.Mensagem = "Feed incluído com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao incluir o feed!";
            }

            return retorno;
        }

        /// <summary>
        /// Link rows always start active, with the local current time as DataInclusao.
        /// </summary>
        private FeedCliente InsertEntidadeFeedCliente(int idCliente, int idFeed)

        {
            FeedCliente feedClienteEntidade = new FeedCliente
            {
                IdFeed = idFeed,
                IdCliente = idCliente,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return feedClienteEntidade;
        }

        public bool VerificaUpdateFeedCliente(int idCliente,int idFeed) 
        {
            // Returns true only when no active link exists for this client and feed, meaning a new
            // one must be inserted. An inactive link does not count and is left in place.
            bool insert = false;
            Context context = new Context();//criando a instancia do banco

            var idFeedEditado = context.FeedClientes.Where(w => w.IdCliente == idCliente && w.IdFeed == idFeed && w.Ativo == true).FirstOrDefault();//pegando o registro ativo da tabela feedCliente

            if (idFeedEditado == null) 
            {
                insert = true;
            }

            return insert;
        }
        private void VerificaStatusFeedCliente(int idFeed, int[] idCliente)
        {
            Context context = new Context();

            //pegando os idClientes que não vieram no update e jogando em uma lista
            List<int> listaNao = context.FeedClientes.Where(w => w.IdFeed == idFeed && w.Ativo == true).Select(s => s.IdCliente).ToList().Except(idCliente).ToList();

            //percorrendo a lista de clientes inativos e desativando eles na tabela
            foreach(var item in listaNao)
            {
                // If two active links exist for the same client, only the first one found is
                // toggled.
                var id = context.FeedClientes.Where(w => w.IdCliente == item && w.IdFeed == idFeed && w.Ativo == true).Select(s=> s.Id).FirstOrDefault();
                // Only active rows are selected, so this acts on a link that is currently active;
                // the returned Retorno is discarded.
                AtivarDesativarFeedCliente(id);
            }

        }

        public Retorno AtivarDesativarFeedCliente(int Id)
        {
            var retorno = new Retorno();

            try
            {
                // Failures are logged with a null user id; on success Sucesso keeps its
                // constructed value.
                _feedClienteRepositorio.AtivarDesativarFeedCliente(Id);

                retorno.Mensagem = "O status do feed cliente foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar o status do feed cliente!";
            }

            return retorno;
        }
    }
}
