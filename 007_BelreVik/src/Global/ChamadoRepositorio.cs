/*
 * Lists the tickets (Chamado) for one user by passing IdUsuario to the SelectChamados procedure
 * and mapping each row to a ChamadoDTO.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class ChamadoRepositorio : BaseRepositorio<Chamado>
    {



        public List<ChamadoDTO> SelectChamados(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return ExecuteDataTable("SelectChamados", ListaParametros).ToList<ChamadoDTO>();
        }
    }
}
