/*
 * Looks up the app version record for a company by running a named command.
 */
using QualeMex.Usuarios;
using QualeMex.Versao;
using WellaNix.Usuarios;
using WellaNix.Versao;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Versao
{
    public class VersaoAppRepositorio : BaseRepositorio<VersaoApp>
    {
        public VersaoAppDTO SelectVersaoAplicativo(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            // Only the first mapped row is returned, and the result is null when the command
            // returns no rows.
            var result = this.ExecuteDataTable("SelectVersaoAplicativo", ListaParametros).ToList<VersaoAppDTO>().FirstOrDefault();

            return result;
        }
    }
}
