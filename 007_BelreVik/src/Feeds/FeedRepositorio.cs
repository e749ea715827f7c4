/*
 * Reads feeds for the app and for listing screens through named database commands, and toggles a
 * feed's active flag through the entity context. The app path runs one command whose flat rows can
 * repeat a feed once for each comment or media row. It then folds those rows into feeds that carry
 * de-duplicated comment and media lists. SelectFeedPorId instead runs four commands in order: it
 * loads the feed first, then attaches likes, comments and media to it. Each query method rebuilds
 * the inherited ListaParametros before its command, so no parameters carry over between calls.
 */
using SydeRo;
using WellaNix.Feed;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenraVel.Funcoes;
using System.Data.SqlClient;
using QualeMex.Feed;

namespace BelreVik.Feeds
{
    public class FeedRepositorio : BaseRepositorio<Feed>
    {
        /// <summary>
        /// Builds the app feed list. All five arguments are passed to the command unchanged.
        /// Example: rows (IdFeed 5, comment 10, media 0), (5, 11, 0) and (5, 0, 20) give one feed 5
        /// with comments 10 and 11 and media 20.
        /// </summary>
        public List<FeedAppDTO> SelectFeedApp(int IdAluno, int IdUsuarioLogado, int ProximoRegistro, string caminhoImagemApp, string caminhoArquivoFeed)
        {
            List<FeedAppDTO> listaDados = new List<FeedAppDTO>();

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));
            ListaParametros.Add(new SqlParameter("@caminhoImagemApp", caminhoImagemApp));
            ListaParametros.Add(new SqlParameter("@caminhoArquivoFeed", caminhoArquivoFeed));
            var listaDadosSQL = ExecuteDataTable("SelectFeedApp", ListaParametros);
            // Every row is mapped once here. The feed, comment and media lists below are all
            // projected from this same flat list.
            List<SelectFeedAppDTO> listaDadosAPP = Geral.ToList<SelectFeedAppDTO>(listaDadosSQL);            

            // Keeps one FeedAppDTO per IdFeed. GroupBy keeps keys in order of first appearance and
            // First takes the earliest row, so feed-level fields such as Curtido come from that
            // row and later duplicates are dropped. This assignment replaces the empty list
            // created above.
            listaDados = (from s in listaDadosAPP
                          select new FeedAppDTO()
                          {
                              Id = s.IdFeed,
                              Linha = s.Linha,                              
                              Escola = s.Escola,
                              Titulo = s.Titulo,
                              Descricao = s.Descricao,
                              Curtido = s.Curtido,
                              QtdeCurtidas = s.QtdeCurtidas
                          }).GroupBy(g => g.Id).Select(s => s.First()).ToList();


            // Each feed rescans the whole flat list, so the work grows with feeds times rows. A
            // zero IdFeedComentario or IdFeedMidia marks a row with no comment or no media, and
            // such rows are skipped. Grouping by Id then removes repeated rows for the same
            // comment or media.
            foreach (var feed in listaDados)
            {
                //COMENTARIOS
                feed.ListaComentarios = (from s in listaDadosAPP
                                         where s.IdFeed == feed.Id && s.IdFeedComentario != 0
                                         select new FeedComentarioAppDTO()
                                         {
                                             // A comment's Linha comes from LinhaComentario, not
                                             // from the feed's own Linha column.
                                             Id = s.IdFeedComentario,
                                             Linha = s.LinhaComentario,
                                             IdFeed = s.IdFeed,
                                             ImagemUsuario = s.ImagemUsuario,
                                             Usuario = s.Usuario,
                                             ComentarioUsuarioLogado = s.ComentarioUsuarioLogado,
                                             Comentario = s.Comentario
                                         }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

                //MIDIAS
                feed.ListaMidias = (from s in listaDadosAPP
                                    where s.IdFeed == feed.Id && s.IdFeedMidia != 0
                                    select new FeedMidiaAppDTO()
                                    {
                                        Id = s.IdFeedMidia,
                                        IdFeed = s.IdFeed,
                                        Arquivo = s.Arquivo
                                    }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }
            // A feed with no matching rows gets empty comment and media lists, not null. An empty
            // result table gives an empty list.
            return listaDados;
        }

        /// <summary>
        /// Returns one feed's comments for the app, mapped directly from the command's rows. Unlike
        /// the lists built in SelectFeedApp, no grouping or de-duplication is applied.
        /// </summary>
        public List<FeedComentarioAppDTO> SelectFeedComentarioApp(int IdFeed, int IdUsuarioLogado, int ProximoRegistro, string caminhoImagemApp)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFeed", IdFeed));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@ProximoRegistro", ProximoRegistro));
            ListaParametros.Add(new SqlParameter("@caminhoImagemApp", caminhoImagemApp));
            var lista = ExecuteDataTable("SelectFeedComentarioApp", ListaParametros);
            return Geral.ToList<FeedComentarioAppDTO>(lista).ToList();
        }

        /// <summary>
        /// Lists feeds for a company, filtered by CampoBusca and optional client ids, mapped
        /// straight from the command's rows.
        /// </summary>
        public List<FeedDTO> SelectFeed(int IdEmpresa, string CampoBusca, int[] IdCliente)
        {
            using (var db = new Context())
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
                // A null IdCliente is sent as a null value. Otherwise
                // Geral.ConvertIntArrayToString turns the array into a single string parameter.
                ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
                var lista = ExecuteDataTable("SelectFeed", ListaParametros);
                return Geral.ToList<FeedDTO>(lista).ToList();
            }
        }

        /// <summary>
        /// Loads one feed, then attaches its likes, comments and media from three further commands,
        /// all keyed by the same Id. The first command must return a row. Otherwise FirstOrDefault
        /// yields null, and assigning ListaFeedCurtida to it then throws NullReferenceException.
        /// </summary>
        public FeedDTO SelectFeedPorId(int Id, string CaminhoArquivosFeed, string CaminhoImagemPerfil)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));

            var lista = ExecuteDataTable("SelectFeedPorId", ListaParametros);
            var dados = Geral.ToList<FeedDTO>(lista).FirstOrDefault();

            // CURTIDAS
            ListaParametros = new List<SqlParameter>();
            // Each command gets a fresh parameter list, so @Id from the first call is not sent
            // here; this command takes @IdFeed and @CaminhoImagem.
            ListaParametros.Add(new SqlParameter("@IdFeed", Id));
            // Likes and comments both receive the profile-image path. Only the media command gets
            // the feed-files path.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagemPerfil));

            // Despite its name, this table holds the like rows. The tables for comments and media
            // below are also named after other things.
            DataTable dfLigacoesPorLead = ExecuteDataTable("SelectFeedCurtidaPorIdFeed", ListaParametros);

            var listaCurtidas = Geral.ToList<FeedCurtidaDTO>(dfLigacoesPorLead).ToList();
            dados.ListaFeedCurtida = listaCurtidas;

            // COMENTARIOS
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFeed", Id));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagemPerfil));

            DataTable dtLigacoesPorDisciplina = ExecuteDataTable("SelectFeedComentarioPorIdFeed", ListaParametros);

            var listaComentario = Geral.ToList<FeedComentarioDTO>(dtLigacoesPorDisciplina).ToList();
            dados.ListaFeedComentario = listaComentario;

            // MIDIAS
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFeed", Id));
            // A null or empty CaminhoArquivosFeed is sent as an empty string, so this parameter
            // never carries null.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", string.IsNullOrEmpty(CaminhoArquivosFeed) ? "" : CaminhoArquivosFeed));

            DataTable dfLigacoesPorUsuario = ExecuteDataTable("SelectFeedMidiaPorIdFeed", ListaParametros);

            var listaMidias = Geral.ToList<FeedMidiaDTO>(dfLigacoesPorUsuario).ToList();
            dados.ListaFeedMidia = listaMidias;
            // Returns the object produced by the first query, now with all three lists filled.
            return dados;
        }

        /// <summary>
        /// Flips Ativo for the feed with this Id, stamps DataAtualizacao with local machine time,
        /// and saves in its own context. The Id must exist; otherwise local is null and reading
        /// local.Ativo throws.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var db = new Context())
            {
                var local = db.Feed.FirstOrDefault(f => f.Id == Id);
                local.Ativo = !local.Ativo;
                local.DataAtualizacao = System.DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
