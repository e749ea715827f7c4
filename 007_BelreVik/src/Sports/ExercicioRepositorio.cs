/*
 * Reads exercises through stored procedures and flips an exercise's active flag through the entity
 * context. Each read method replaces the inherited ListaParametros with a new list before calling
 * ExecuteDataTable. The toggle opens its own short-lived context and saves at once.
 */
using System;
using System.Data.Entity;
using WellaNix.Sports;
using SydeRo;
using System.Linq;
using BelreVik.Base;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace BelreVik.Sports
{
    public class ExercicioRepositorio : BaseRepositorio<Exercicio>
    {
        public List<ExercicioDTO> SelectExercicio(int IdEmpresa, string CampoBusca)
        {
            // A new list on each call keeps parameters from an earlier call out of this one.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            return ExecuteDataTable("SelectExercicio", ListaParametros).ToList<ExercicioDTO>();
        }

        public List<ExercicioDTO> SelectExercicioPorPlanoAula(int IdEmpresa, int IdPlanoAula)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdPlanoAula", IdPlanoAula));
            return ExecuteDataTable("SelectExercicioPorPlanoAula", ListaParametros).ToList<ExercicioDTO>();
        }

        public ExercicioDTO SelectExercicioPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Returns the first mapped row, or null when the procedure returns no rows.
            return ExecuteDataTable("SelectExercicioPorId", ListaParametros).ToList<ExercicioDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Inverts Ativo and stamps DataAtualizacao with local time in a single SaveChanges. It
        /// expects Id to match an existing exercise, because the code reads obj directly.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                Exercicio obj = ctx.Exercicio.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
