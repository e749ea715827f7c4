/*
 * Lists a feed's media through a named database command. It also toggles one media item's Ativo
 * flag through a short-lived entity context, stamping DataAtualizacao with local time.
 */
using SydeRo;
using WellaNix.Feed;
using BelreVik.Base;
using System.Collections.Generic;
using System.Linq;
using ZenraVel.Funcoes;
using System.Data.SqlClient;
using QualeMex.Feed;

namespace BelreVik.Feeds
{
    public class FeedMidiaRepositorio : BaseRepositorio<FeedMidia>
    {
        public List<FeedMidiaDTO> SelectFeedMidiaPorIdFeed(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFeed", Id));            
            // This call always sends an empty @CaminhoImagem. FeedRepositorio.SelectFeedPorId runs
            // the same command with a path chosen by its caller.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", ""));
            var lista = ExecuteDataTable("SelectFeedMidiaPorIdFeed", ListaParametros);
            return Geral.ToList<FeedMidiaDTO>(lista).ToList();
        }
        public void AtivarDesativar(int Id)
        {
            using (var db = new Context())
            {
                // The Id must exist. A null result here makes the next line throw.
                var local = db.FeedMidia.FirstOrDefault(f => f.Id == Id);
                local.Ativo = !local.Ativo;
                local.DataAtualizacao = System.DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
