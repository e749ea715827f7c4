/*
 * Fetches LocalizacaoFacilitiesDTO rows for a company and user by running
 * SelectLocalizacaoFacilities and mapping the resulting table with Geral.ToList.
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
    public class LocalizacaoFacilitiesRepositorio : BaseRepositorio<LocalizacaoFacilities>
    {   
        /// <summary>
        /// The inherited parameter list is replaced on each call, so only these two parameters
        /// reach the procedure.
        /// </summary>
        public List<LocalizacaoFacilitiesDTO> SelectLocalizacaoFacilities(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<LocalizacaoFacilitiesDTO>(ExecuteDataTable("SelectLocalizacaoFacilities", ListaParametros));
        }
    }
}
