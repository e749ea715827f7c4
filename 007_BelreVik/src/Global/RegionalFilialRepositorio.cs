/*
 * Changes active flags on regional–filial links: one method flips a single link in its own
 * Context, and the other, inside the caller's Context, deactivates the other active filials linked
 * to a regional.
 */
using SydeRo;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Global
{
    public class RegionalFilialRepositorio : BaseRepositorio<RegionalFilial>
    {
        public void AtivarDesativarRegionalFilial(int idRegionalFilial)
        {
            using (var contexto = new Context())
            {
                var regionalFilial = contexto.RegionalFilials.FirstOrDefault(f => f.Id == idRegionalFilial);
                regionalFilial.Ativo = !regionalFilial.Ativo;
                regionalFilial.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public void DesativarRegionalFilialAtivas(Context contexto, int IdRegional ,int IdFilial)
        {
            contexto.RegionalFilials.Where(f => f.IdRegional == IdRegional && f.IdFilial != IdFilial && f.Ativo).ToList()
                 .ForEach(c =>
                 {
                     // Toggling acts as deactivation here because the filter keeps only active
                     // rows; each row is saved on its own.
                     c.Ativo = !c.Ativo;
                     c.DataAtualizacao = DateTime.Now;

                     contexto.SaveChanges();
                 });
        }
    }
}
