/*
 * Returns the dates of a user's latest surveys by running SelectRetornaDataUltimasPesquisas and
 * mapping rows to RetornoDataHoraDTO; the repository is typed on Avaliacao, not on the DTO it
 * returns.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using WellaNix.Avaliacoes;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class RetornoDataHoraRepositorio : BaseRepositorio<Avaliacao>
    {
        public List<RetornoDataHoraDTO> SelectRetornaDataUltimasPesquisas(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<RetornoDataHoraDTO>(ExecuteDataTable("SelectRetornaDataUltimasPesquisas", ListaParametros));
        }
    }
}
