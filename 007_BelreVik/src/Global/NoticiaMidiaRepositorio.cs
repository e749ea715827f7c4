/*
 * Deactivates the link between one noticia and one midia inside the caller's Context and saves it
 * immediately.
 */
using SydeRo;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Global
{
    public class NoticiaMidiaRepositorio : BaseRepositorio<NoticiaMidia>
    {
        public void DesativarNoticiaMidia(Context context, int IdNoticia, int IdMidia)
        {
            // Only the first matching link is changed; with none, the next line throws.
            var RelMidiaNoticia = context.NoticiaMidia.FirstOrDefault(f => f.IdNoticia == IdNoticia && f.IdMidia == IdMidia);
            RelMidiaNoticia.Ativo = false;
            RelMidiaNoticia.DataAtualizacao = DateTime.Now;
            context.SaveChanges();
        }
    }
}
