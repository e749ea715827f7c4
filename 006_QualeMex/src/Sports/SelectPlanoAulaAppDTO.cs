/*
 * One flat row for the app's lesson plan query, with plan, exercise, exercise image and exercise
 * indicator fields side by side. The plan and exercise fields match PlanoAulaAppDTO and
 * ExercicioAppDTO, and GUID with Imagem matches ExercicioImagemAppDTO. Rows sharing Id and
 * IdExercicio can therefore be grouped to rebuild one plan with its exercises and images.
 */
using System;

namespace QualeMex.Sports
{
    public class SelectPlanoAulaAppDTO
    {
        //PlanoAula DTO
        public int Id { get; set; }
        public int IdTurma { get; set; }
        public string Turma { get; set; }
        public int IdObjetivoAula { get; set; }
        public string ObjetivoAula { get; set; }
        public DateTime DataReferencia { get; set; }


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
        public int IdExercicioImagem { get; set; }
        /// <summary>
        /// Unlike SelectPlanoAulaAlunoDTO, this row carries the image GUID as well as the image
        /// string.
        /// </summary>
        public string GUID { get; set; }
        public string Imagem { get; set; }


        //ExercicioIndicador DTO
        //Novos campos - LEFT JOIN
        public int IdExercicioIndicador { get; set; }
        public string ExercicioIndicador { get; set; }
        public string ExercicioIndicadorDescricao { get; set; }
    }
}
