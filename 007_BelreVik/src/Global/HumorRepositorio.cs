/*
 * Reads a user's humor data through two stored procedures keyed by IdUsuario, one for the current
 * entry and one for the history, both mapped with Geral.ToList.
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
    public class HumorRepositorio : BaseRepositorio<Humor>
    {
        public HumorUsuarioDTO SelectHumor(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Only the first mapped row is returned; an empty result gives null.
            return Geral.ToList<HumorUsuarioDTO>(ExecuteDataTable("SelectHumor", ListaParametros)).FirstOrDefault();
        }
        public List<HumorHistoricoDTO> SelectHumorHistorico(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<HumorHistoricoDTO>(ExecuteDataTable("SelectHumorHistorico", ListaParametros));
        }
    }
}
