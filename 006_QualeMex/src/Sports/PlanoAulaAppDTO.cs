/*
 * The app's view of a lesson plan: the class and lesson objective as id and name pairs, a
 * reference date, and the plan's exercises as ExercicioAppDTO items, every property marked
 * CampoApp.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class PlanoAulaAppDTO : BaseDTO
    {
        [CampoApp]
        public int IdTurma { get; set; }
        [CampoApp]
        public string Turma { get; set; }


        [CampoApp]
        public int IdObjetivoAula { get; set; }
        [CampoApp]
        public string ObjetivoAula { get; set; }


        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        [CampoApp]
        public DateTime DataReferencia { get; set; }


        [CampoApp]
        public virtual List<ExercicioAppDTO> ListaExercicio { get; set; }
    }
}
