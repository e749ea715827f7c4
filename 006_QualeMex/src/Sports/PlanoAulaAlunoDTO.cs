/*
 * A student's view of a lesson plan entry: type, class, reference date, whether it is a lesson, a
 * colour, and its exercises as ExercicioAppDTO items, all marked CampoApp.
 */
using Newtonsoft.Json;
using QualeMex.Base;
using ZenraVel.Atributos;
using System;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class PlanoAulaAlunoDTO : BaseDTO
    {
        [CampoApp]
        public string Tipo { get; set; }

        [CampoApp]
        public string Turma { get; set; }

        [CampoApp]
        public DateTime DataReferencia { get; set; }

        [CampoApp]
        public bool Aula { get; set; }

        [CampoApp]
        public string Cor { get; set; }

        [CampoApp]
        public virtual List<ExercicioAppDTO> ListaExercicio { get; set; }
    }
}
