/*
 * Looks up a company's plant environments filtered by a description, passing both values to
 * ExecuteDataTable under the SelectAmbientesPlanta name and mapping each returned row to an
 * AmbientesPlanta.
 */
using SydeRo;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class AmbientesPlantaRepositorio : BaseRepositorio<AmbientesPlanta>
    {
        public List<AmbientesPlanta> SelectAmbientesPlanta(int IdCompanhia, string descricao)
        {
            // The shared parameter field is replaced on every call, so parameters from an earlier
            // call don't carry over.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdCompanhia));
            ListaParametros.Add(new SqlParameter("@Descricao", descricao));
            return ExecuteDataTable("SelectAmbientesPlanta", ListaParametros).ToList<AmbientesPlanta>();
        }
    }
}
