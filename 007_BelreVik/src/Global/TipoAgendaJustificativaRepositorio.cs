/*
 * Lists a company's agenda justification types. It passes the company id to the
 * SelectTipoAgendaJustificativa procedure and maps each row to a TipoAgendaJustificativaDTO,
 * adding this query to the inherited generic repository.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class TipoAgendaJustificativaRepositorio : BaseRepositorio<TipoAgendaJustificativa>
    {
        public List<TipoAgendaJustificativaDTO> SelectTipoAgendaJustificativa(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return ExecuteDataTable("SelectTipoAgendaJustificativa", ListaParametros).ToList<TipoAgendaJustificativaDTO>();
        }
    }
}
