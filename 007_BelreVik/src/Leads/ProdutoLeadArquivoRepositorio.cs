/*
 * Data access for ProdutoLeadArquivo entities, adding nothing beyond BaseRepositorio.
 */
using WellaNix.Leads;
using BelreVik.Base;
using System.Data.SqlClient;
using ZenraVel.Funcoes;

namespace BelreVik.Leads
{
    public class ProdutoLeadArquivoRepositorio : BaseRepositorio<ProdutoLeadArquivo>
    {

    }
}
