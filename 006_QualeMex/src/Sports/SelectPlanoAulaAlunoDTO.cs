/*
 * One flat row combining a lesson plan, one of its exercises, an optional exercise image and an
 * exercise indicator. The plan and exercise fields match PlanoAulaAlunoDTO and ExercicioAppDTO.
 * Rows sharing Id and IdExercicio therefore repeat the same plan and exercise data and can be
 * grouped to rebuild the nested form.
 */
using QualeMex.Base;
using System;

namespace QualeMex.Sports
{
    public class SelectPlanoAulaAlunoDTO
    {
        //PlanoAula DTO
        public int Id { get; set; }
        public string Tipo { get; set; }
        public string Turma { get; set; }
        public string ObjetivoAula { get; set; }
        public string Cor { get; set; }
        public DateTime DataReferencia { get; set; }
        public bool Aula { get; set; }

        //Exercicio DTO
        public int IdExercicio { get; set; }
        public string Descricao { get; set; }
        public int IdCategoriaTurma { get; set; }
        public string CategoriaTurma { get; set; }
        public int IdTipoExercicio { get; set; }
        public string TipoExercicio { get; set; }
        public int IdObjetivoExercicio { get; set; }
        public string ObjetivoExercicio { get; set; }


        //ExercicioImagem DTO
        //Novos campos - LEFT JOIN
        public int? IdExercicioImagem { get; set; }
        /// <summary>
        /// IdExercicioImagem above is nullable, so a row can exist for an exercise that has no
        /// image.
        /// </summary>
        public string Imagem { get; set; }


        //ExercicioIndicador DTO
        //Novos campos - LEFT JOIN
        public int IdExercicioIndicador { get; set; }
        public string ExercicioIndicador { get; set; }
        public string ExercicioIndicadorDescricao { get; set; }
    }
}
