/*
 * Fetches FacilitiesCronogramaTarefaFormularioDTO rows for a company and user by running one
 * stored procedure and mapping its table with Geral.ToList.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.ServicosFacilities
{
    public class FacilitiesCronogramaTarefaFormularioRepositorio : BaseRepositorio<FacilitiesCronogramaTarefaFormulario>
    {
        /// <summary>
        /// ListaParametros is inherited instance state, so it is rebuilt on each call and only
        /// these two parameters are sent.
        /// </summary>
        public List<FacilitiesCronogramaTarefaFormularioDTO> SelectFacilitiesCronogramaTarefaFormulario(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<FacilitiesCronogramaTarefaFormularioDTO>(ExecuteDataTable("SelectFacilitiesCronogramaTarefaFormulario",ListaParametros));
        }

    }
}
