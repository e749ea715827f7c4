/*
 * Fetches Metodo data for a user through two named queries that take the same single @IdUsuario
 * parameter and map their rows to MetodoDTO. The queries differ only in the query name sent to
 * ExecuteDataTable.
 */
using QualeMex.Areas;
using WellaNix.Areas;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Areas
{

    public class MetodoRepositorio : BaseRepositorio<Metodo>
    {
        /// <summary>
        /// ListaParametros is rebuilt on each call, so parameters from an earlier call never carry
        /// over.
        /// </summary>
        public List<MetodoDTO> SelectMetodo(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return this.ExecuteDataTable("SelectMetodo", ListaParametros).ToList<MetodoDTO>();
        }

        /// <summary>
        /// Same parameter and mapping as SelectMetodo, but it runs the SelectMetodoEstrutura query
        /// instead.
        /// </summary>
        public List<MetodoDTO> SelectMetodoEstrutura(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return this.ExecuteDataTable("SelectMetodoEstrutura", ListaParametros).ToList<MetodoDTO>();
        }
    }
}
