/*
 * Loads Bandeira combo entries for one company by running the SelectBandeiraCombo command through
 * the inherited ExecuteDataTable and mapping each row to a BandeiraDTO.
 */
using System.Collections.Generic;
using QualeMex.Global;
using ZenraVel.Funcoes;
using WellaNix.Clientes;
using BelreVik.Base;

namespace BelreVik.Clientes
{
    public class BandeiraRepositorio : BaseRepositorio<Bandeira>
    {
        public List<BandeiraDTO> SelectComboBandeira(int idEmpresa)
        {
            // The list is replaced on every call, so parameters from an earlier call are not
            // resent.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", idEmpresa));
            return ((System.Data.DataTable)ExecuteDataTable("SelectBandeiraCombo", ListaParametros)).ToList<BandeiraDTO>();
        }
    }
}
