/*
 * Flips the Ativo flag of one ResponsavelLead row and stamps its update time.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Funcoes;
using BelreVik.Base;
using SydeRo;

namespace BelreVik.Leads
{
    public class ResponsavelLeadRepositorio : BaseRepositorio<ResponsavelLead>
    {
        public void UpdateStatusResponsavelLead(int Id)
        {
            using (var db = new Context())
            {
                ResponsavelLead log = db.ResponsavelLead.FirstOrDefault(f => f.Id == Id);
                // Each call inverts the current value, so two calls restore the original state; an
                // Id with no row makes log null and the exception reaches the caller.
                log.Ativo = log.Ativo ? false : true;
                log.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }
    }
}
