/*
 * Lists the exercises of a lesson plan through a stored procedure and flips one exercise entry's
 * active flag through a context that is opened and disposed within the call.
 */
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class PlanoAulaExercicioRepositorio : BaseRepositorio<PlanoAulaExercicio>
    {
        public List<PlanoAulaExercicioDTO> SelectPlanoAulaExercicio(int IdPlanoAula)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdPlanoAula", IdPlanoAula));

            // Every row the procedure returns for the plan is mapped into a DTO.
            return Geral.ToList<PlanoAulaExercicioDTO>(base.ExecuteDataTable("SelectPlanoAulaExercicio", base.ListaParametros));
        }

        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                var registro = ctx.PlanoAulaExercicio.FirstOrDefault(f => f.Id == Id);

                // Inverting rather than setting means two calls restore the original state.
                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;

                ctx.SaveChanges();
            }

        }
    }
}
