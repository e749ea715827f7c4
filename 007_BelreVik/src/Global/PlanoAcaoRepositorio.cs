/*
 * Returns a user's action plans by running the SelectPlanoAcao procedure with IdUsuario and
 * mapping each row to RetornoPlanoAcaoDTO.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class PlanoAcaoRepositorio : BaseRepositorio<PlanoAcao>
    {
        public List<RetornoPlanoAcaoDTO> SelectPlanoAcao(int IdUsuario)
        {

            // A new parameter list per call keeps earlier parameters out of this query.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return Geral.ToList<RetornoPlanoAcaoDTO>(ExecuteDataTable("SelectPlanoAcao", ListaParametros));
        }
    }
}
