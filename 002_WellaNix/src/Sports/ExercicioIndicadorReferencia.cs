/*
 * Join entity linking an Exercicio to an ExercicioIndicadorDetalhe through two required keys,
 * which gives a many-to-many relation between them. Duplicate pairs are not blocked here.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class ExercicioIndicadorReferencia : BaseEntidade
    {
        public Int32 IdExercicio { get; set; }
        [ForeignKey("IdExercicio")]
        public virtual Exercicio Exercicio { get; set; }
        public Int32 IdExercicioIndicadorDetalhe { get; set; }
        [ForeignKey("IdExercicioIndicadorDetalhe")]
        public virtual ExercicioIndicadorDetalhe ExercicioIndicadorDetalhe { get; set; }
      
      
       
    }
}
