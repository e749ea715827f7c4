/*
 * Gives the app its view of an exercise in a lesson plan: the description, and the class category,
 * exercise type and objective as id and name pairs. Its images come as ExercicioImagemAppDTO
 * items. Every property carries the CampoApp attribute.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class ExercicioAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdPlanoAula { get; set; }
        [CampoApp]
        public string Descricao { get; set; }


        [CampoApp]
        public int IdCategoriaTurma { get; set; }
        [CampoApp]
        public string CategoriaTurma { get; set; }


        [CampoApp]
        public int IdTipoExercicio { get; set; }
        [CampoApp]
        public string TipoExercicio { get; set; }


        [CampoApp]
        public int IdObjetivoExercicio { get; set; }
        [CampoApp]
        public string ObjetivoExercicio { get; set; }


        /// <summary>
        /// The list has no initialiser, so it stays null until assigned.
        /// </summary>
        [CampoApp]
        public virtual List<ExercicioImagemAppDTO> ListaExercicioImagem { get; set; }          
    }
}
