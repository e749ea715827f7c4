/*
 * Fetches AmbienteLocalizacaoFacilitiesDTO rows for one company, user and facilities location id.
 * A new list replaces the base ListaParametros, so values from an earlier call on the same
 * instance are not reused. The three ids go in as named parameters, ExecuteDataTable receives the
 * name SelectAmbienteLocalizacaoFacilities, and the ToList<T> extension maps the returned rows to
 * DTOs.
 */
using SydeRo;
using QualeMex.ServicosFacilities;
using WellaNix.ServicosFacilities;
using ZenraVel;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.ServicosFacilities
{
	public class AmbienteLocalizacaoFacilitiesRepositorio : BaseRepositorio<AmbienteLocalizacaoFacilities>
	{
        public List<AmbienteLocalizacaoFacilitiesDTO> SelectAmbienteLocalizacaoFacilities(int IdEmpresa, int IdUsuario, int IdLocalizacaoFacilities)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdLocalizacaoFacilities", IdLocalizacaoFacilities));

            return ExecuteDataTable("SelectAmbienteLocalizacaoFacilities", ListaParametros).ToList<AmbienteLocalizacaoFacilitiesDTO>();
        }
    }
}
