/*
 * Reads an exercise's images through a stored procedure and deactivates a single image record
 * through a context the caller supplies and disposes.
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
    public class ExercicioImagemRepositorio : BaseRepositorio<ExercicioImagem>
    {
        public List<ExercicioImagemDTO> SelectExercicioImagemPorIdExercicio(int IdExercicio, string CaminhoImagem)
        {
            base.ListaParametros = new List<SqlParameter>();
            base.ListaParametros.Add(new SqlParameter("@IdExercicio", IdExercicio));
            base.ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));

            // Procedure rows are mapped directly into DTOs; the image path is passed through
            // unchanged.
            return Geral.ToList<ExercicioImagemDTO>(ExecuteDataTable("SelectExercicioImagemPorIdExercicio", ListaParametros));
        }

        public void DesativarExercicioImagem(Context context, int IdExercicio, int Id)
        {
            // Matching on both IdExercicio and Id means an image Id that belongs to another
            // exercise is not picked up. Ativo is always set to false, so repeating the call only
            // refreshes DataAtualizacao.
            var registro = context.ExercicioImagem.FirstOrDefault(f => f.IdExercicio == IdExercicio && f.Id == Id);
            registro.Ativo = false;
            registro.DataAtualizacao = DateTime.Now;
            context.SaveChanges();
        }
    }
}
