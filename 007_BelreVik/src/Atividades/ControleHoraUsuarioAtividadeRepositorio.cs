/*
 * Reads hour-control records for one user and activity. It passes process, activity, company,
 * status-type and user ids to the SelectControleHoraUsuarioAtividade call and returns the rows
 * mapped by Geral.ToList, with no further shaping.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using QualeMex.Atividades;
using WellaNix.Atividades;
using ZenraVel.Funcoes;
using BelreVik.Base;


namespace BelreVik.Atividades
{
    public class ControleHoraUsuarioAtividadeRepositorio : BaseRepositorio<ControleHoraUsuarioAtividade>
    {
        /// <summary>
        /// Replaces the inherited ListaParametros before the call, so any list set by an earlier
        /// call on this instance is discarded.
        /// </summary>
        public List<ControleHoraUsuarioAtividadeDTO> SelectControleHoraUsuarioAtividade(int IdProcesso, int IdAtividade, int IdEmpresa, int IdTipoStatusHorasUsuario, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>() {
                new SqlParameter("@IdProcesso", IdProcesso),
                new SqlParameter("@IdAtividade", IdAtividade),
                new SqlParameter("@IdEmpresa", IdEmpresa),
                new SqlParameter("@IdTipoStatusHorasUsuario", IdTipoStatusHorasUsuario),
                new SqlParameter("@IdUsuario", IdUsuario)
            };

            return Geral.ToList<ControleHoraUsuarioAtividadeDTO>(ExecuteDataTable("SelectControleHoraUsuarioAtividade", ListaParametros));
        }
    }
}
