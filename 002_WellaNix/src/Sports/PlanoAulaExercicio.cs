/*
 * Entity placing an Exercicio in a PlanoAula at an Ordem integer, with its own Imagem string.
 * Repeated Ordem values and repeated exercises are not blocked here.
 */
using WellaNix.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class PlanoAulaExercicio : BaseEntidade
    {
        public Int32 IdPlanoAula { get; set; }
        [ForeignKey("IdPlanoAula")]
        public virtual PlanoAula PlanoAula { get; set; }
        public Int32 IdExercicio { get; set; }
        [ForeignKey("IdExercicio")]
        public virtual Exercicio Exercicio { get; set; }
        public Int32 Ordem { get; set; }
        public String Imagem { get; set; }
    }
}
