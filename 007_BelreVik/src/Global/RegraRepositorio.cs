/*
 * Lists the rules for one company. It calls the SelectRegra procedure and maps each row to
 * RegraDTO, on top of the inherited generic repository.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class RegraRepositorio : BaseRepositorio<Regra>
    {
        public List<RegraDTO> SelectRegra(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectRegra", ListaParametros).ToList<RegraDTO>();
        }
    }
}
