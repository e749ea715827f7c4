/*
 * Lists a company's TipoIndicador rows from SelectIndicadorFotoEmpresa, passing IdEmpresa and
 * mapping each row to TipoIndicadorDTO.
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
    public class TipoIndicadorRepositorio : BaseRepositorio<TipoIndicador>
    {
        public List<TipoIndicadorDTO> SelectIndicadorFotoEmpresa(int IdEmpresa)
        {
            // The parameter list is rebuilt on each call so no earlier parameter is reused.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return Geral.ToList<TipoIndicadorDTO>(ExecuteDataTable("SelectIndicadorFotoEmpresa", ListaParametros));
        }
    }
}
