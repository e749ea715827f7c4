/*
 * Fetches filter entries for a company and a user within a date range. It runs the SelectFiltro
 * call and maps each returned row straight into a FiltroDTO.
 */
using QualeMex.Global;
using WellaNix.Base;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class FiltroRepositorio : BaseRepositorio<BaseEntidade>
    {

        public List<FiltroDTO> SelectFiltro(int idEmpresa, int idUsuario, DateTime DataInicio, DateTime DataTermino)
        {

            // The inherited ListaParametros is replaced, so only these four values are sent.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            var dt = ExecuteDataTable("SelectFiltro", ListaParametros);

            // Rows are mapped one to one, with no grouping or filtering.
            return Geral.ToList<FiltroDTO>(dt);

        }

    }

}
