/*
 * Toggles the Ativo flag of one AlunoDocumento in its own short-lived Context, stamping
 * DataAtualizacao with local time and saving at once.
 */
using SydeRo;
using WellaNix.Sports;
using BelreVik.Base;
using System.Linq;

namespace BelreVik.Sports
{
    public class AlunoDocumentoRepositorio : BaseRepositorio<AlunoDocumento>
    {

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                // An Id with no matching row leaves obj null, so the next line throws and nothing
                // is saved.
                AlunoDocumento obj = ctx.AlunoDocumentos.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

    }
}
