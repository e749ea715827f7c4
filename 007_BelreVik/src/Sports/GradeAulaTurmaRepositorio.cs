/*
 * Lists GradeAulaTurma rows for one IdGradeAula through SelectGradeAulaTurma, and toggles one
 * record's Ativo flag in its own Context.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class GradeAulaTurmaRepositorio : BaseRepositorio<GradeAulaTurma>
    {
        public List<GradeAulaTurmaDTO> SelectGradeAulaTurma(int IdGradeAula)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdGradeAula", IdGradeAula));
            return Geral.ToList<GradeAulaTurmaDTO>(ExecuteDataTable("SelectGradeAulaTurma", ListaParametros));
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                // An unknown Id leaves obj null, so the toggle throws and SaveChanges is never
                // reached; otherwise Ativo flips and DataAtualizacao gets local time.
                GradeAulaTurma obj = ctx.GradeAulaTurmas.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = System.DateTime.Now;
                ctx.SaveChanges();
            }
        }

    }
}
