/*
 * Toggles the Ativo flag of one QuadraCargaHoraria in a short-lived Context, stamping
 * DataAtualizacao with local time before saving.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;
using System.Linq;

namespace BelreVik.Sports
{
    public class QuadraCargaHorariaRepositorio : BaseRepositorio<QuadraCargaHoraria>
    {

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                // No row with this Id leaves obj null, so the next line throws and nothing is
                // saved.
                QuadraCargaHoraria obj = ctx.QuadraCargaHoraria.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

    }
}
