/*
 * Loads lesson plans from stored procedures. For the app and student views, it turns the flat
 * result rows into a tree of plans, exercises and images. Those procedures return one row per
 * plan, exercise and image combination. The code groups by Id and keeps each group's first row to
 * drop repeats, then filters the same row list again for each child level. The other reads map
 * procedure rows directly, and AtivarDesativar toggles a plan's active flag in its own entity
 * context.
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
    public class PlanoAulaRepositorio : BaseRepositorio<PlanoAula>
    {
        /// <summary>
        /// Example: rows (plan 1, exercise 5, image 7), (1, 5, 8) and (1, 6, 9) give one plan 1
        /// with exercises 5 and 6, and exercise 5 holds images 7 and 8. GroupBy keeps groups in the
        /// order each key first appears, so the output order follows the procedure's row order.
        /// </summary>
        public List<PlanoAulaAppDTO> SelectPlanoAulaApp(int IdEmpresa, int IdUsuario, string CaminhoImagem)
        {
            List<PlanoAulaAppDTO> ListaRetorno = new List<PlanoAulaAppDTO>();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            List<SelectPlanoAulaAppDTO> ListaConsulta = ExecuteDataTable("SelectPlanoAulaApp", ListaParametros).ToList<SelectPlanoAulaAppDTO>();
            // Only plan-level columns are copied, so rows that differ only in exercise or image
            // fields collapse into one plan.
            ListaRetorno = ListaConsulta.Select(s => new PlanoAulaAppDTO {
                Id = s.Id,
                IdTurma = s.IdTurma,
                Turma = s.Turma,
                IdObjetivoAula = s.IdObjetivoAula,
                ObjetivoAula = s.ObjetivoAula,
                DataReferencia = s.DataReferencia
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            foreach(PlanoAulaAppDTO aula in ListaRetorno)
            {
                aula.ListaExercicio = ListaConsulta.Where(w => w.Id == aula.Id).Select(s => new ExercicioAppDTO
                {
                    Id = s.IdExercicio,
                    IdPlanoAula = aula.Id,
                    Descricao = s.Descricao,
                    IdCategoriaTurma = s.IdCategoriaTurma,
                    CategoriaTurma = s.CategoriaTurma,
                    IdTipoExercicio = s.IdTipoExercicio,
                    TipoExercicio = s.TipoExercicio,
                    IdObjetivoExercicio = s.IdObjetivoExercicio,
                    ObjetivoExercicio = s.ObjetivoExercicio
                }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
                foreach (ExercicioAppDTO exercicio in aula.ListaExercicio)
                {
                    // Images are matched on IdExercicio across all rows, not only this plan's
                    // rows. An exercise that appears under several plans therefore collects images
                    // from every row that carries it.
                    exercicio.ListaExercicioImagem = ListaConsulta.Where(w => w.IdExercicio == exercicio.Id).Select(s => new ExercicioImagemAppDTO
                    {
                        Id = s.IdExercicioImagem,
                        IdExercicio = s.IdExercicio,
                        GUID = s.GUID,
                        Imagem = s.Imagem
                    }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
                }
            }

            return ListaRetorno;
        }

        public List<PlanoAulaDTO> SelectPlanoAula(int IdEmpresa, int[]IdCliente, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array is sent as a null parameter. Otherwise Geral.ConvertIntArrayToString
            // turns the array into a single string for the procedure.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            return ExecuteDataTable("SelectPlanoAula", ListaParametros).ToList<PlanoAulaDTO>();
        }

        /// <summary>
        /// Builds the same tree as SelectPlanoAulaApp, with two extra rules. A plan whose rows all
        /// have IdExercicio 0 gets an empty exercise list. An exercise with no non-null image Id
        /// gets a null image list. The image step here does not copy GUID.
        /// </summary>
        public List<PlanoAulaAlunoDTO> SelectPlanoAulaAluno(int IdEmpresa, int IdAluno, DateTime Data, string CaminhoImagem)
        {
            List<PlanoAulaAlunoDTO> ListaRetorno = new List<PlanoAulaAlunoDTO>();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@Data", Data));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            List<SelectPlanoAulaAlunoDTO> ListaConsulta = ExecuteDataTable("SelectPlanoAulaAluno", ListaParametros).ToList<SelectPlanoAulaAlunoDTO>();
            ListaRetorno = ListaConsulta.Select(s => new PlanoAulaAlunoDTO
            {
                Id = s.Id,
                Tipo = s.Tipo,
                Turma = s.Turma,
                Aula = s.Aula,
                Cor = s.Cor,
                DataReferencia = s.DataReferencia
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            foreach (PlanoAulaAlunoDTO aula in ListaRetorno)
            {
                // IdExercicio 0 marks a plan row with no exercise. Any row with a non-zero
                // IdExercicio means the plan has exercises.
                if (ListaConsulta.Where(w => w.Id == aula.Id && w.IdExercicio != 0).Count() > 0)
                {
                    aula.ListaExercicio = ListaConsulta.Where(w => w.Id == aula.Id).Select(s => new ExercicioAppDTO
                    {
                        Id = s.IdExercicio,
                        IdPlanoAula = aula.Id,
                        Descricao = s.Descricao,
                        IdCategoriaTurma = s.IdCategoriaTurma,
                        CategoriaTurma = s.CategoriaTurma,
                        IdTipoExercicio = s.IdTipoExercicio,
                        TipoExercicio = s.TipoExercicio,
                        IdObjetivoExercicio = s.IdObjetivoExercicio,
                        ObjetivoExercicio = s.ObjetivoExercicio
                    }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
                    foreach (ExercicioAppDTO exercicio in aula.ListaExercicio)
                    {
                        if (ListaConsulta.Where(w => w.IdExercicio == exercicio.Id && w.IdExercicioImagem != null).Count() > 0)
                        {
                            // This selects only the rows of the exercise with a non-null image id,
                            // and calls .Value on each.
                            exercicio.ListaExercicioImagem = ListaConsulta.Where(w => w.IdExercicio == exercicio.Id && w.IdExercicioImagem != null).Select(s => new ExercicioImagemAppDTO
                            {
                                Id = s.IdExercicioImagem.Value,
                                IdExercicio = s.IdExercicio,                                
                                Imagem = s.Imagem
                            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
                        }
                        else
                        {
                            // Null rather than an empty list, so callers must check the image list
                            // before iterating it.
                            exercicio.ListaExercicioImagem = null;
                        }
                    }
                }
                else
                {
                    // Plans without exercises get an empty list, unlike exercises without images,
                    // which get null.
                    aula.ListaExercicio = new List<ExercicioAppDTO>();
                }
            }
            return ListaRetorno;
        }

        public PlanoAulaDTO SelectPlanoAulaPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            // Returns the first mapped row, or null when the procedure returns none.
            return ExecuteDataTable("SelectPlanoAulaPorId", ListaParametros).ToList<PlanoAulaDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Inverts Ativo and stamps DataAtualizacao with local time. The Id must match an existing
        /// plan.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx = new Context())
            {
                PlanoAula obj = ctx.PlanoAula.FirstOrDefault(f => f.Id == Id);
                obj.Ativo = !obj.Ativo;
                obj.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }
    }
}
