/*
 * Returns the history entries of one ticket, running SelectChamadoHistorico with the ticket id and
 * mapping each returned row straight to a ChamadoHistoricoDTO with no further processing.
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
    public class ChamadoHistoricoRepositorio : BaseRepositorio<ChamadoHistorico>
    {
        public List<ChamadoHistoricoDTO> SelectChamadoHistorico(int IdChamado)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdChamado", IdChamado));

            var lista = ExecuteDataTable("SelectChamadoHistorico", ListaParametros).ToList<ChamadoHistoricoDTO>();

            return lista;
        }
    }
}
