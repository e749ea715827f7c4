/*
 * Data access for LeadArquivo entities, using only what BaseRepositorio provides.
 */
using System.Data.SqlClient;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Leads
{
    public class LeadArquivoRepositorio : BaseRepositorio<LeadArquivo>
    {
        
    }
}
