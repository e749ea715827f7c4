/*
 * Lists the typologies of one company. It runs the SelectTipologia procedure with the company id
 * and maps the returned rows to TipologiaDTO objects.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class TipologiaRepositorio : BaseRepositorio<Tipologia>
    {
        public List<TipologiaDTO> SelectTipologia(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return ExecuteDataTable("SelectTipologia", ListaParametros).ToList<TipologiaDTO>();
        }
    }
}
