/*
 * Reads facility locations for one user through two named database commands. Each method maps the
 * returned table into a DTO list with Geral.ToList. Apart from these two queries, the class keeps
 * what it inherits from BaseRepositorio.
 */
using SydeRo;
using QualeMex.Facilities;
using WellaNix.Facilities;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Facilities
{
    public class LocalFacilitiesRepositorio : BaseRepositorio<LocalFacilities>
    {
        public List<LocalFacilitiesDTO> SelectLocalFacilities(int IdUsuario)
        {
            // ListaParametros is inherited state. It is reassigned here so this call sends only
            // @IdUsuario and carries nothing over from an earlier call.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var lista = ExecuteDataTable("SelectLocalFacilities", ListaParametros);

            return Geral.ToList<LocalFacilitiesDTO>(lista).ToList();
        }

        /// <summary>
        /// Follows the same steps as SelectLocalFacilities, but runs
        /// SelectLocalFacilitiesFormulario and maps the rows to the form DTO instead.
        /// </summary>
        public List<LocalFacilitiesFormularioDTO> SelectLocalFacilitiesFormulario(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var lista = ExecuteDataTable("SelectLocalFacilitiesFormulario", ListaParametros);

            return Geral.ToList<LocalFacilitiesFormularioDTO>(lista).ToList();
        }
    }
}
