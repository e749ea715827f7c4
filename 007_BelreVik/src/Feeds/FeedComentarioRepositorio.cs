/*
 * Adds a toggle to the inherited comment repository. It flips a comment's Ativo flag, stamps
 * DataAtualizacao with local time, and saves through a fresh entity context.
 */
using SydeRo;
using WellaNix.Feed;
using BelreVik.Base;
using System.Linq;

namespace BelreVik.Feeds
{
    public class FeedComentarioRepositorio : BaseRepositorio<FeedComentario>
    {
        public void AtivarDesativar(int Id)
        {
            using (var db = new Context())
            {
                // The Id must exist. An unknown Id leaves local null, and the next line then
                // throws.
                var local = db.FeedComentario.FirstOrDefault(f => f.Id == Id);
                local.Ativo = !local.Ativo;
                local.DataAtualizacao = System.DateTime.Now;
                db.SaveChanges();
            }
        }

    }
}
