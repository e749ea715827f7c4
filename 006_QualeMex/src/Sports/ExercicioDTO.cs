/*
 * Describes an exercise tied to a sports agenda entry, with the same category, type and objective
 * pairs as ExercicioAppDTO, plus a company id and two lists of ExercicioImagemDTO.
 */
using QualeMex.Base;
using ZenraVel.Atributos;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class ExercicioDTO : BaseDTO
    {
        [CampoApp]
        public int IdAgendaSports { get; set; }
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
        /// IdEmpresa and ListaExercicioImagemCadastro are the only properties without the CampoApp
        /// attribute.
        /// </summary>
        public int IdEmpresa { get; set; }


        [CampoApp]
        public virtual List<ExercicioImagemDTO> ListaExercicioImagem { get; set; }
        /// <summary>
        /// Holds the same element type as ListaExercicioImagem but is kept as a separate list;
        /// neither list is initialised here.
        /// </summary>
        public virtual List<ExercicioImagemDTO> ListaExercicioImagemCadastro { get; set; }

    }
}
