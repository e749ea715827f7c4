/*
 * Describes a lesson plan: company, client, class and objective, reference date, an exercise count
 * and the exercises as ExercicioDTO items.
 */
using QualeMex.Base;
using System;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class PlanoAulaDTO : BaseDTO
    {
        public int IdEmpresa { get; set; }

        public int IdCliente { get; set; }

        public int IdTurma { get; set; }
        public string Turma { get; set; }


        public int IdObjetivoAula { get; set; }
        public string ObjetivoAula { get; set; }


        public DateTime DataReferencia { get; set; }


        /// <summary>
        /// QtdeExercicios is kept on its own; the class does not compute it from the count of
        /// ListaExercicio.
        /// </summary>
        public int QtdeExercicios { get; set; }


        public virtual List<ExercicioDTO> ListaExercicio { get; set; }
    }
}
