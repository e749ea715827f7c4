/*
 * Runs SelectCheckFuncionalidadeApp for a company and user pair and returns its rows mapped to
 * CheckFuncionalidadeDTO objects, with no filtering or reshaping in code.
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
    public class CheckFuncionalidadeRepositorio : BaseRepositorio<CheckFuncionalidade>
    {
        public List<CheckFuncionalidadeDTO> SelectCheckFuncionalidadeApp(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var lista = ExecuteDataTable("SelectCheckFuncionalidadeApp", ListaParametros).ToList<CheckFuncionalidadeDTO>();

            return lista;
        }
    }
}
