/*
 * Supplies the list of Rede records for one company, mapped to RedeDTO, for filling a selection
 * list.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Clientes;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Clientes
{
    public class RedeRepositorio : BaseRepositorio<Rede>
    {
        public List<RedeDTO> SelectComboRede(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            // The company id is the only filter, so every row the SelectRedeCombo command returns
            // for it is mapped.
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return Geral.ToList<RedeDTO>(ExecuteDataTable("SelectRedeCombo", ListaParametros));
        }
    }
}
