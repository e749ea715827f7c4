/*
 * Lists one student's TacticUp tests for a given status type through a stored procedure and maps
 * the rows to DTOs.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using QualeMex.Sports;
using System.Data.SqlClient;
using ZenraVel.Funcoes;

namespace BelreVik.Sports
{
    public class TesteTacticUpRepositorio : BaseRepositorio<TesteTacticUp>
    {
        public List<TesteTacticUpDTO> SelectTesteTacticUpPorIdTipoStatus(int IdAluno, int IdTipoStatus, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@IdTipoStatus", IdTipoStatus));
            // The image path goes to the procedure unchanged; this method never reads it, and a
            // null value is sent as not supplied.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            return Geral.ToList<TesteTacticUpDTO>(base.ExecuteDataTable("SelectTesteTacticUpPorIdTipoStatus", ListaParametros));
        }
    }
}
