/*
 * Loads campaign DTOs for the app through one stored procedure, passing the company, the student
 * id, a student flag and a campaign path.
 */
using BelreVik.Base;
using WellaNix.Sports;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using System.Data.Entity;
using QualeMex.Sports;
using System.Data.SqlClient;
using ZenraVel.Funcoes;

namespace BelreVik.Sports
{
    public class CampanhaSportsRepositorio : BaseRepositorio<CampanhaSports>
    {
       
        public List<CampanhaSportsDTO> SelectCampanhaApp(int IdEmpresa, int IdAluno, bool Aluno, string CaminhoCampanha)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            // The bool goes to the procedure as a bit value.
            ListaParametros.Add(new SqlParameter("@Aluno", Aluno));
            // A null CaminhoCampanha gives a parameter with a null Value, which ADO.NET treats as
            // not supplied rather than as SQL NULL.
            ListaParametros.Add(new SqlParameter("@CaminhoCampanha", CaminhoCampanha));
            return Geral.ToList<CampanhaSportsDTO>(base.ExecuteDataTable("SelectCampanhaSportsApp", ListaParametros));
        }
      
    }
}
