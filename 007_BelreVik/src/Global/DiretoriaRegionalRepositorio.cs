/*
 * Changes the active flag of links between a diretoria and a regional: one method flips a single
 * link in its own Context, and the other deactivates, inside the caller's Context, every active
 * link of a regional to any other diretoria.
 */
using SydeRo;
using WellaNix.Global;
using BelreVik.Base;
using System;
using System.Linq;

namespace BelreVik.Global
{
    public class DiretoriaRegionalRepositorio : BaseRepositorio<DiretoriaRegional>
    {
        public void AtivarDesativarDiretoriaRegional(int idDiretoriaRegional)
        {
            using (var contexto = new Context())
            {
                var diretoriaRegional = contexto.DiretoriaRegionals.FirstOrDefault(f => f.Id == idDiretoriaRegional);
                diretoriaRegional.Ativo = !diretoriaRegional.Ativo;
                diretoriaRegional.DataAtualizacao = DateTime.Now;
                contexto.SaveChanges();
            }
        }

        public void DesativarDiretoriaRegionalAtivas(Context contexto, int IdDiretoria, int IdRegional)
        {
            // Active rows whose IdDiretoria matches are left untouched, and SaveChanges runs once
            // for each deactivated row.
            contexto.DiretoriaRegionals.Where(f => f.IdDiretoria != IdDiretoria && f.IdRegional == IdRegional && f.Ativo).ToList()
                 .ForEach(c =>
                 {
                     c.Ativo = false;
                     c.DataAtualizacao = DateTime.Now;

                     contexto.SaveChanges();
                 });
        }
    }
}
