/*
 * Lists the segments of one company. It runs the SelectSegmento procedure with the company id and
 * maps each returned row to a SegmentoDTO.
 */
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.Global
{
    public class SegmentoRepositorio : BaseRepositorio<Segmento>
    {
        public List<SegmentoDTO> SelectSegmento(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return ExecuteDataTable("SelectSegmento", ListaParametros).ToList<SegmentoDTO>();
        }
    }
}
