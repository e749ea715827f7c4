/*
 * Reads course lists for the app through two stored procedures, one keyed by company and user and
 * one by company and student, and maps each result table to CursoAppDTO objects with Geral.ToList.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Treinamento;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Global
{
    public class CursoRepositorio : BaseRepositorio<Curso>
    {
        public List<CursoAppDTO> SelectCursoApp(int IdEmpresa, int IdUsuario)
        {

            // The inherited parameter list is replaced on every call, so values from an earlier
            // query are never sent again.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return Geral.ToList<CursoAppDTO>(ExecuteDataTable("SelectCursoApp", ListaParametros));
        }

        public List<CursoAppDTO> SelectCursoSportsApp(int IdEmpresa, int IdAluno)
        {

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            return Geral.ToList<CursoAppDTO>(ExecuteDataTable("SelectCursoSportsApp", ListaParametros));
        }
    }
}
